using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace zenlaFen.Crm
{
    /// <summary>
    /// The numeric values are fixed, so they must stay unchanged wherever a stored or transmitted
    /// number is read back.
    /// </summary>
    public enum CrmAuthenticationStrategies
    {
        OnPremise = 2,
        ServiceProviderLicenseAgreement = 4
    }
}
