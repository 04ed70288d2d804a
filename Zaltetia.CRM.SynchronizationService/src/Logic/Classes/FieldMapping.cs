/*
 * Links one CRM attribute name to a remote field name and a data type, which decides how the
 * attribute value is read into text.
 */
using System;
using System.Runtime.Serialization;

namespace Zaltetia.CRM.SynchronizationService.Logic.Classes {
    [DataContract(Namespace = "http://apiservice.xpro.zaltetia.com")]
    public class FieldMapping : EntityBase{
        [DataMember]
        public string CrmName { get; set; }

        [DataMember]
        public string ZaltetiaName { get; set; }

        [DataMember]
        public FieldType DataType { get; set; }

        [DataMember]
        public RecipientType RecipientType { get; set; }

        /// <summary>
        /// typeName is cast straight to FieldType, and RecipientType stays at its default in this
        /// constructor.
        /// </summary>
        public FieldMapping(Guid id, string crmName, string zaltetiaName, int typeName) {
            Id = id;
            EntityName = inx_zaltetiafieldmapping.EntityLogicalName;
            CrmName = crmName;
            ZaltetiaName = zaltetiaName;
            DataType = (FieldType)typeName;
        }
    }


}
