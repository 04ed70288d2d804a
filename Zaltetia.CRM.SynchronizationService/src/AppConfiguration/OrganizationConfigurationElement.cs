/*
 * Maps one organization element to typed properties: a required name that keys it in the
 * collection, an optional domain, and a user, password, server URL and installation type. The
 * stored password attribute holds Cryptography.Encrypt output, and the getter returns it after
 * Cryptography.Decrypt.
 */
using Zaltetia.CRM.SynchronizationService.Logic.Classes;using System.Configuration;

namespace Zaltetia.CRM.SynchronizationService.AppConfiguration
{
    public class OrganizationConfigurationElement : ConfigurationElement
    {
        internal string _ElementName = "organization";

        /// <summary>
        /// Required and marked as the key, so GetElementKey in the collection uses it to look the
        /// element up by name.
        /// </summary>
        [ConfigurationProperty("name", DefaultValue = "", IsRequired = true,
            IsKey = true)]
        public string Name
        {
            get { return (string) this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("domain", IsRequired = false, DefaultValue = "")]
        public string Domain
        {
            get { return (string) this["domain"]; }
            set { this["domain"] = value; }
        }

        [ConfigurationProperty("user", IsRequired = true)]
        public string Username
        {
            get { return (string) this["user"]; }
            set { this["user"] = value; }
        }

        [ConfigurationProperty("password", IsRequired = true)]
        public string Password
        {
            get
            {
                // A password typed straight into the config file also goes through Decrypt, so the
                // file must hold the encrypted form rather than plain text.
                var encryptedPassword = (string) this["password"];
                return Cryptography.Decrypt(encryptedPassword);
            }
            set { this["password"] = Cryptography.Encrypt(value); }
        }

        [ConfigurationProperty("serverurl", IsRequired = true)]
        public string ServerUrl
        {
            get { return (string) this["serverurl"]; }
            set { this["serverurl"] = value; }
        }

        [ConfigurationProperty("installationtype", IsRequired = true)]
        public EInstallationType InstallationType
        {
            // The configuration system converts the attribute text into this enum type before the
            // cast.
            get { return (EInstallationType) this["installationtype"]; }
            set { this["installationtype"] = value; }
        }
    }
}
