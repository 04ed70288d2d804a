namespace zenlaFen.Xrm.Sdk.Silverlight
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A record as the organization service sends it. CRM leaves empty attributes out, so the
    /// typed reads give the type's default for an attribute the record lacks.
    /// </summary>
    [DataContract(Name = "Entity", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class Entity
    {
        public Entity(string logicalName)
        {
            LogicalName = logicalName;
            Attributes = new AttributeCollection();
        }

        [DataMember]
        public AttributeCollection Attributes { get; set; }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string LogicalName { get; set; }

        public string GetString(string name) => (string)Get(name);

        public int GetInteger(string name) => (int?)Get(name) ?? 0;

        public bool GetBoolean(string name) => (bool?)Get(name) ?? false;

        public DateTime GetDate(string name) => (DateTime?)Get(name) ?? default(DateTime);

        /// <summary>The numeric value of an option set attribute.</summary>
        public int GetPicklistValue(string name) => ((OptionSetValue)Get(name))?.Value ?? 0;

        public void SetString(string name, string value) => Set(name, value);

        public void SetBoolean(string name, bool value) => Set(name, value);

        public void SetLookup(string name, string logicalName, Guid id) => Set(name, new EntityReference { LogicalName = logicalName, Id = id });

        private object Get(string name) => Attributes.FirstOrDefault(a => a.Key == name).Value;

        private void Set(string name, object value)
        {
            Attributes.RemoveAll(a => a.Key == name);
            Attributes.Add(new KeyValuePair<string, object>(name, value));
        }
    }

    /// <summary>
    /// Attribute values by logical name. The known types are the non-primitive values a record
    /// can carry (lookups, option sets, money, party lists).
    /// </summary>
    [CollectionDataContract(Name = "AttributeCollection", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts", ItemName = "KeyValuePairOfstringanyType")]
    [KnownType(typeof(EntityReference))]
    [KnownType(typeof(OptionSetValue))]
    [KnownType(typeof(Money))]
    [KnownType(typeof(EntityCollection))]
    public class AttributeCollection : List<KeyValuePair<string, object>>
    {
        public bool Contains(string name) => this.Any(a => a.Key == name);
    }

    [DataContract(Name = "EntityReference", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class EntityReference
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string LogicalName { get; set; }
    }

    [DataContract(Name = "OptionSetValue", Namespace = "http://schemas.microsoft.com/xrm/2011/Contracts")]
    public class OptionSetValue
    {
        [DataMember]
        public int Value { get; set; }
    }
}
