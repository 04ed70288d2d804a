/*
 * Maps each recipient attribute to a typed reader over a ClickDTO row. create picks a subclass
 * from the attribute's DataType, and the caller then sets typedIndex, the slot of that attribute
 * inside the matching per-type array of the row (booleanData, dateData and so on). Each subclass
 * overrides getObject, which routes to its own typed getter, and that one typed getter. Calling
 * any other typed getter falls through to the base version and raises an APIException for a type
 * mismatch.
 */
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    abstract class AttrGetter
    {
        public abstract object getObject(ClickDTO data);

        /// <summary>
        /// Returns null for a DataType not listed in the switch. The returned getter keeps
        /// typedIndex 0 until the caller assigns it.
        /// </summary>
        public static AttrGetter create(Attr attr)
        {
            AttrGetter g = null;
            switch (attr.GetDataType())
            {
                case DataType.BOOLEAN:
                    g = new BooleanGetter();
                    break;
                case DataType.DATE:
                    g = new DateGetter();
                    break;
                case DataType.DATETIME:
                    g = new DateTimeGetter();
                    break;
                case DataType.DOUBLE:
                    g = new DoubleGetter();
                    break;
                case DataType.INTEGER:
                    g = new IntegerGetter();
                    break;
                case DataType.STRING:
                    g = new StringGetter();
                    break;
                case DataType.TIME:
                    g = new TimeGetter();
                    break;
            }
            return g;
        }

        /// <summary>
        /// The typed getters below are the defaults for every type a subclass does not handle. A
        /// StringGetter asked for getDateTime, for example, lands here and throws.
        /// </summary>
        public virtual TDatetime getDateTime(ClickDTO currentClick)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual TTime getTime(ClickDTO currentClick)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual string getString(ClickDTO currentClick)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual TDouble getDouble(ClickDTO currentClick)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual TDate getDate(ClickDTO currentClick)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual TInteger getInteger(ClickDTO data)
        {
            throw new APIException("attribute type mismatch");
        }

        public virtual TBoolean getBoolean(ClickDTO data)
        {
            throw new APIException("attribute type mismatch");
        }

        /// <summary>
        /// Position of this attribute within the per-type array of a ClickDTO, not within the full
        /// attribute list. It is set once after create and read by every typed override.
        /// </summary>
        public int typedIndex;
    }

    class DateTimeGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getDateTime(data);
        }

        public override TDatetime getDateTime(ClickDTO data)
        {
            // Reads slot typedIndex of the row's datetimeData. With typedIndex 2, this is the
            // third datetime value held by the row.
            return data.datetimeData[typedIndex];
        }
    }

    class IntegerGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getInteger(data);
        }

        public override TInteger getInteger(ClickDTO data)
        {
            return data.integerData[typedIndex];
        }
    }

    class TimeGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getTime(data);
        }

        public override TTime getTime(ClickDTO data)
        {
            return data.timeData[typedIndex];
        }
    }

    class StringGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getString(data);
        }

        public override string getString(ClickDTO data)
        {
            // Unlike the other getters, the raw string slot goes through TConvert.convert before
            // it is returned, so getObject also yields the converted string.
            return TConvert.convert(data.stringData[typedIndex]);
        }
    }

    class DoubleGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getDouble(data);
        }

        public override TDouble getDouble(ClickDTO data)
        {
            return data.doubleData[typedIndex];
        }

    }

    class DateGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getDate(data);
        }


        public override TDate getDate(ClickDTO data)
        {
            return data.dateData[typedIndex];
        }
    }

    class BooleanGetter : AttrGetter
    {
        public override object getObject(ClickDTO data)
        {
            return getBoolean(data);
        }

        public override TBoolean getBoolean(ClickDTO data)
        {
            return data.booleanData[typedIndex];
        }

    }
}
