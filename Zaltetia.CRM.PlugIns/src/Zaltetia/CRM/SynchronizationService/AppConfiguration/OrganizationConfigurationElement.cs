/*
 * Describes one organization entry of the application configuration file. Each property is read
 * and written through the base ConfigurationElement indexer under the attribute name given in its
 * ConfigurationProperty. Name is the key of the entry. The user, password, serverurl and
 * installationtype attributes are required, while domain is optional and defaults to empty.
 */
using System.Configuration;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;

namespace Zaltetia.CRM.SynchronizationService.AppConfiguration {
    public class OrganizationConfigurationElement : ConfigurationElement {
        internal string _ElementName = "organization";

        [ConfigurationProperty("name", DefaultValue = "", IsRequired = true, IsKey = true)]
        public string Name {
            get {
                return (string)this["name"];
            }
            set {
                this["name"] = value;
            }
        }

        [ConfigurationProperty("domain", IsRequired = false, DefaultValue = "")]
        public string Domain {
            get {
                return (string)this["domain"];
            }
            set {
                this["domain"] = value;
            }
        }

        [ConfigurationProperty("user", IsRequired = true)]
        public string Username {
            get {
                return (string)this["user"];
            }
            set {
                this["user"] = value;
            }
        }

        [ConfigurationProperty("password", IsRequired = true)]
        public string Password {
            get {
                // The file holds the password only in encrypted form: the getter decrypts on every
                // read and the setter encrypts before storing, so a value put into the file by
                // other means must already be encrypted with Cryptography.Encrypt.
                return Cryptography.Decrypt((string)this["password"]);
            }
            set {
                this["password"] = Cryptography.Encrypt(value);
            }
        }

        [ConfigurationProperty("serverurl", IsRequired = true)]
        public string ServerUrl {
            get {
                return (string)this["serverurl"];
            }
            set {
                this["serverurl"] = value;
            }
        }

        [ConfigurationProperty("installationtype", IsRequired = true)]
        public EInstallationType InstallationType {
            get {
                // The stored value is read back as an EInstallationType, so the attribute must
                // name one of that enum's members.
                return (EInstallationType)this["installationtype"];
            }
            set {
                this["installationtype"] = value;
            }
        }

    }
}
