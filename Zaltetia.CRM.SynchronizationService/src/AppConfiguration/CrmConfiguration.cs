/*
 * Exposes the organization entries of a custom configuration section; they are read as its default
 * collection, so they sit directly inside the section element.
 */
using System.Configuration;

namespace Zaltetia.CRM.SynchronizationService.AppConfiguration
{
	public class CrmConfiguration : ConfigurationSection
	{

	    /// <summary>
	    /// Configured organizations
	    /// </summary>
	    [ConfigurationProperty("organizations", IsDefaultCollection = true)]
	    public OrganizationConfigurationCollection Organizations
	    {
	        get { return (OrganizationConfigurationCollection) this["organizations"]; }
	    }
	}
}
