/*
 * Reads one recipient attribute's value out of a bounce record, which keeps its values in a
 * separate array for each data type. A factory picks the subclass from the attribute's data type,
 * and the caller then sets typedIndex to the value's position within that type's array. Each
 * subclass overrides only the typed getter for its own type, plus getObject, which returns that
 * same value as an object. Calling any other typed getter falls through to the base version and
 * throws an APIException.
 */
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api;


using Com.Zaltetia.Xpro.Apiservice.Bounce;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplBounce
{
	/// <summary>
	/// Reads a typed attribute value from bounce data.
	/// </summary>
    abstract class AttrGetter 
    {
        /// <summary>
        /// Position of the value inside the BounceData array for this getter's type (stringData,
        /// integerData and so on), not inside the requested attribute list. It is assigned after
        /// create and is 0 until then.
        /// </summary>
        public int  typedIndex;
        /// <summary>
        /// Chooses the getter from the attribute's data type; a data type not listed here leaves ag
        /// null, so null is returned.
        /// </summary>
        public static AttrGetter create(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            AttrGetter ag = null;
            switch(attr.GetDataType())
            {
                case Com.Zaltetia.Xpro.Api.Recipient.DataType.BOOLEAN:
                ag = new BooleanGetter();
                break;
                case Com.Zaltetia.Xpro.Api.Recipient.DataType.DATE:
                ag = new DateGetter();
                break;
                case DataType.DATETIME:
                ag = new DateTimeGetter();
                break;
                case DataType.DOUBLE:
                ag = new DoubleGetter();
                break;
                case DataType.INTEGER:
                ag= new IntegerGetter();
                break;
                case DataType.STRING:
                ag = new StringGetter();
                break;
                case DataType.TIME:
                ag = new TimeGetter();
                break;
            }
            return ag;
        }
        
        /// <summary>
        /// The base versions of the typed getters all throw, so asking for a value as the wrong
        /// type, such as getString on an integer attribute, fails with an APIException instead of
        /// reading another array.
        /// </summary>
        public virtual TDatetime getDateTime(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        public virtual TTime getTime(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        public virtual string getString(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        public virtual TDouble getDouble(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
       public virtual TDate getDate(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        public virtual TInteger getInteger(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        public virtual TBoolean getBoolean(BounceData data)
        {
            throw new APIException("attribute type mismatch");
        }
        /// <summary>
        /// Returns the value as an object of its own type, letting callers read an attribute
        /// without knowing its data type.
        /// </summary>
        public abstract object getObject(BounceData data);
        
    }
    
    class DateTimeGetter : AttrGetter
    {
        public override TDatetime getDateTime(BounceData data)
        {
            return data.datetimeData[typedIndex];
        }
        public override object getObject (BounceData data)
        {
            return getDateTime(data);
        }
    }
    
    class IntegerGetter: AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getInteger(data);
        }
        public override TInteger getInteger(BounceData data)
        {
            return data.integerData[typedIndex];
        }
    }
    
    class TimeGetter : AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getTime(data);
        }
        public override TTime getTime(BounceData data)
        {
            return data.timeData[typedIndex];
        }
    }
    
    class StringGetter : AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getString(data);
        }
        public override string getString(BounceData data)
        {
            // Stored strings go through TConvert.convert before being returned, while the other
            // types return the array element as it is.
            return TConvert.convert(data.stringData[typedIndex]);
        }
    }
    
    class DoubleGetter : AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getDouble(data);
        }
        public override TDouble getDouble(BounceData data)
        {
            return data.doubleData[typedIndex];
        }
    }
    
    class DateGetter : AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getDate(data);
        }
        public override TDate getDate(BounceData data)
        {
            return data.dateData[typedIndex];
        }
    }
    
    class BooleanGetter : AttrGetter
    {
        public override object getObject (BounceData data)
        {
            return getBoolean(data);
        }
        public override TBoolean getBoolean(BounceData data)
        {
            return data.booleanData[typedIndex];
        }
    }
}
