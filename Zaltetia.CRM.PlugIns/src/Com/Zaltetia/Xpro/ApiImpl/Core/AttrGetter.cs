/*
 * Reads one attribute value out of a SubscriptionEntryDTO, which keeps its values in separate
 * arrays, one per type. The create factory picks a subclass from the attribute's DataType. The
 * caller then sets typedIndex to the attribute's position within the matching array. Each subclass
 * overrides one typed getter plus getObject, and every other typed getter falls through to the
 * base version, which throws. Apart from its index a getter holds no state, so one instance serves
 * every entry of a row set.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
	
	/// <summary> provides the ability to access typed values from an internal data structure.
	/// 
	/// </summary>
	internal abstract class AttrGetter
	{
		/// <summary>
		/// Position within the DTO's array for this getter's type, not within the attribute list.
		/// It defaults to zero and is assigned after create returns.
		/// </summary>
		[ComVisible(true)]
		public int typedIndex;
		
		[ComVisible(true)]
		public abstract Object getObject(SubscriptionEntryDTO data);
		
		/// <summary>
		/// Maps each DataType to its getter. For example, an INTEGER attribute yields an
		/// IntegerGetter, which reads integerData.
		/// </summary>
		[ComVisible(true)]
		public static AttrGetter create(Attr attr)
		{
			AttrGetter ag = null;
			switch (attr.GetDataType())
			{
				case DataType.BOOLEAN: 
					ag = new BooleanGetter();
					break;
				
				case DataType.DATE: 
					ag = new DateGetter();
					break;
				
				case DataType.DATETIME: 
					ag = new DateTimeGetter();
					break;
				
				case DataType.DOUBLE: 
					ag = new DoubleGetter();
					break;
				
				case DataType.INTEGER: 
					ag = new IntegerGetter();
					break;
				
				case DataType.STRING: 
					ag = new StringGetter();
					break;
				
				case DataType.TIME: 
					ag = new TimeGetter();
					break;
				
				// Any other data type leaves ag null, so callers receive null rather than an
				// exception.
				default: 
					break;
				
			}
			return ag;
		}
		
		/// <summary>
		/// The base typed getters all throw. Asking for a type other than the attribute's own, such
		/// as getString on a DATE attribute, fails with a type mismatch instead of returning a
		/// converted value.
		/// </summary>
		[ComVisible(true)]
		public virtual TDatetime getDateTime(SubscriptionEntryDTO currentEntry)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual TTime getTime(SubscriptionEntryDTO currentEntry)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual string getString(SubscriptionEntryDTO currentEntry)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual TDouble getDouble(SubscriptionEntryDTO currentEntry)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual TDate getDate(SubscriptionEntryDTO currentEntry)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual TInteger getInteger(SubscriptionEntryDTO data)
		{
			throw new APIException("attribute type mismatch");
		}
		
		[ComVisible(true)]
		public virtual TBoolean getBoolean(SubscriptionEntryDTO data)
		{
			throw new APIException("attribute type mismatch");
		}
	}

    internal class DateTimeGetter : AttrGetter
    {
        [ComVisible(true)]
        public override object getObject(SubscriptionEntryDTO data)
        {
            // getObject delegates to the typed getter, so both paths read the same array slot.
            return getDateTime(data);
        }

        [ComVisible(true)]
        public override TDatetime getDateTime(SubscriptionEntryDTO data)
        {
            return data.datetimeData[typedIndex];
        }
    }

    internal class IntegerGetter : AttrGetter
	{
		[ComVisible(true)]
		public override TInteger getInteger(SubscriptionEntryDTO data)
		{
			// The integerData element is cast to TInteger before it is returned. An element of
			// another type raises InvalidCastException.
			return (TInteger) data.integerData[typedIndex];
		}

		[ComVisible(true)]
		public override Object getObject(SubscriptionEntryDTO data)
		{
			return getInteger(data);
		}
	}

    internal class TimeGetter : AttrGetter
    {
        [ComVisible(true)]
        public override object getObject(SubscriptionEntryDTO data)
        {
            return getTime(data);
        }

        [ComVisible(true)]
        public override TTime getTime(SubscriptionEntryDTO data)
        {
            return data.timeData[typedIndex];
        }
    }

    internal class StringGetter : AttrGetter
	{
		[ComVisible(true)]
		public override string getString(SubscriptionEntryDTO data)
		{
			// The raw string slot is passed through TConvert.convert before it is returned, so
			// getString and getObject both yield the converted value.
			return TConvert.convert(data.stringData[typedIndex]);
		}

		[ComVisible(true)]
		public override Object getObject(SubscriptionEntryDTO data)
		{
			return getString(data);
		}
	}

    internal class DoubleGetter : AttrGetter
    {
        [ComVisible(true)]
        public override object getObject(SubscriptionEntryDTO data)
        {
            return getDouble(data);
        }

        [ComVisible(true)]
        public override TDouble getDouble(SubscriptionEntryDTO data)
        {
            return data.doubleData[typedIndex];
        }
    }

    internal class DateGetter : AttrGetter
    {
        [ComVisible(true)]
        public override object getObject(SubscriptionEntryDTO data)
        {
            return getDate(data);
        }

        [ComVisible(true)]
        public override TDate getDate(SubscriptionEntryDTO data)
        {
            return data.dateData[typedIndex];
        }
    }

    internal class BooleanGetter : AttrGetter
	{
		[ComVisible(true)]
		public override Object getObject(SubscriptionEntryDTO data)
		{
			return getBoolean(data);
		}

		[ComVisible(true)]
		public override TBoolean getBoolean(SubscriptionEntryDTO data)
        {
            return data.booleanData[typedIndex];
        }
    }
}
