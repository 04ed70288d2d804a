/*
 * Holds organization configuration elements keyed by their name, so callers can reach each one by
 * position or by name.
 */
using System;
using System.Configuration;

namespace Zaltetia.CRM.SynchronizationService.AppConfiguration
{
	public class OrganizationConfigurationCollection
		: ConfigurationElementCollection
	{

		/// <summary>
		/// Indexer
		/// </summary>

		public ConfigurationElement this[ int index ]
		{
			get{ return BaseGet(index); }
			// Setting by index replaces the element at that position: any element already there is
			// removed first, then the new one is inserted at the same index.
			set
			{
				if (BaseGet(index) != null)
				{
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

	    public ConfigurationElement this[Object key]
		{
			get{ return BaseGet(key); }
		}
		
		
		
		/// <summary>
		/// CollectionType
		/// </summary>
		
		public override ConfigurationElementCollectionType CollectionType
		{
			get{ return ConfigurationElementCollectionType.BasicMap; }
		}



        /// <summary>
        /// Only child elements named organization are read as members of this basic map.
        /// </summary>
        protected override bool IsElementName(string elementName)
        {
            return elementName == "organization";
        }
		
		
		
		/// <summary>
		/// CreateNewElement
		/// </summary>
		
		protected override ConfigurationElement CreateNewElement()
		{
			return new OrganizationConfigurationElement();
		}
		
		
		
		/// <summary>
		/// GetElementKey
		/// </summary>
		
		protected override Object GetElementKey(ConfigurationElement element)
		{
			return ((OrganizationConfigurationElement)element).Name;
		}
	}
}
