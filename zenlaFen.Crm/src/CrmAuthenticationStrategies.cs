/*
 * Lists the two CRM authentication modes, with explicit numeric values 2 and 4.
 */
using System.Windows;

namespace zenlaFen.Crm
{
    public enum CrmAuthenticationStrategies
    {
        OnPremise = 2,
        ServiceProviderLicenseAgreement = 4
    }
}
