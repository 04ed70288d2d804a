/*
 * Describes the connection settings a CRM helper works from: organization name, server address and
 * authentication mode.
 */
using System.Windows;

namespace zenlaFen.Crm
{
    public interface ICrmContext
    {
        string OrganizationName { get; set; }
        string ServerUrl { get; set; }
        CrmAuthenticationStrategies AuthenticationMode { get; set; }
    }
}
