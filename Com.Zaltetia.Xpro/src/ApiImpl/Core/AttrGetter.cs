/*
 * Reads one recipient attribute value out of a subscription entry DTO, which keeps its values in
 * separate arrays per data type. create picks a subclass from the attribute's data type, and the
 * caller then sets typedIndex, the attribute's position inside that type's array. Each subclass
 * overrides one typed accessor plus getObject, which forwards to it. Calling any other typed
 * accessor falls through to the base version and throws "attribute type mismatch". One getter
 * instance serves every row, since only the DTO passed in changes.
 */
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Core;
namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
	abstract class AttrGetter
	{
		/// <summary>
		/// Position of this attribute within the typed array its subclass reads (for example
		/// dateData for a DATE attribute), not within the full attribute list. It stays 0 until the
		/// caller assigns it after create.
		/// </summary>
		public int typedIndex;
		public abstract object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data);

		/// <summary>
		/// Maps the attribute's data type to its getter and returns null for a data type with no
		/// case below. A fresh instance is made on each call because every attribute needs its own
		/// typedIndex.
		/// </summary>
		public static AttrGetter create(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			AttrGetter get = null;
			
			switch (attr.GetDataType())
			{
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.BOOLEAN: 
					get = new BooleanGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.DATE: 
					get = new DateGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.DATETIME: 
					get = new DateTimeGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.DOUBLE: 
					get = new DoubleGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.INTEGER: 
					get = new IntegerGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.STRING: 
					get = new StringGetter();
					break;
				
				case Com.Zaltetia.Xpro.Api.Recipient.DataType.TIME: 
					get = new TimeGetter();
					break;
				}
			return get;
		}
		
		/// <summary>
		/// These typed accessors are the default for every type a subclass does not hold. A
		/// subclass overrides only its own, so for example getDate on an IntegerGetter ends here
		/// and throws APIException.
		/// </summary>
		public virtual Com.Zaltetia.Xpro.Api.TDatetime getDateTime(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}

		public virtual Com.Zaltetia.Xpro.Api.TTime getTime(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}
		
		public virtual string getString(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}

		public virtual Com.Zaltetia.Xpro.Api.TDouble getDouble(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}

		public virtual Com.Zaltetia.Xpro.Api.TDate getDate(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}

		public virtual Com.Zaltetia.Xpro.Api.TInteger getInteger(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}

		public virtual Com.Zaltetia.Xpro.Api.TBoolean getBoolean(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			throw new Com.Zaltetia.Xpro.Api.APIException("attribute type mismatch");
		}
	}
	
    class DateTimeGetter : AttrGetter 
    {
		/// <summary>
		/// Returns the typed value boxed as object, so a caller that does not know the attribute
		/// type still gets what the typed accessor would give.
		/// </summary>
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getDateTime(data);
		}
        public override Com.Zaltetia.Xpro.Api.TDatetime getDateTime(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            // Reads datetimeData at typedIndex; an index beyond that array raises the runtime's
            // index exception, not APIException.
            return data.datetimeData[typedIndex];
        }
    }
    class IntegerGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getInteger(data);
		}
        public override Com.Zaltetia.Xpro.Api.TInteger getInteger(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            return data.integerData[typedIndex];
        }
    }
    class TimeGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getTime(data);
		}
        public override Com.Zaltetia.Xpro.Api.TTime getTime(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            return data.timeData[typedIndex];
        }
    }
    class StringGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getString(data);
		}
        public override string getString(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            // Unlike the other getters, this one passes the raw stringData element through
            // TConvert.convert before returning it.
            return TConvert.convert(data.stringData[typedIndex]);
        }
    }
    class DoubleGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getDouble(data);
		}
        public override Com.Zaltetia.Xpro.Api.TDouble getDouble(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            return data.doubleData[typedIndex];
        }
    }
    class DateGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getDate(data);
		}
        public override Com.Zaltetia.Xpro.Api.TDate getDate(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            return data.dateData[typedIndex];
        }
    }
    class BooleanGetter : AttrGetter 
    {
		public override object getObject(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
		{
			return getBoolean(data);
		}
        public override Com.Zaltetia.Xpro.Api.TBoolean getBoolean(Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO data)
        {
            return data.booleanData[typedIndex];
        }
    }
}
