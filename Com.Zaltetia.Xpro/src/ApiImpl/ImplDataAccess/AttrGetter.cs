/*
 * Reads one typed attribute value out of a ClickDTO row. create picks a subclass from the
 * attribute's DataType, and the caller then sets typedIndex, the position of that value inside the
 * per-type array of the row (integerData, stringData and the others). Each subclass overrides
 * getObject and the one typed accessor for its own type. Every other typed accessor falls through
 * to the base version, which throws APIException. So asking an INTEGER attribute for getString
 * fails, while getObject works for any type by boxing whatever the typed accessor returns.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    /// <summary>
    /// typedIndex comes from the server's typedIndices, not from the attribute's position in the
    /// attribute list. It is an offset into the single data array that matches the getter's type,
    /// and it stays 0 until the caller assigns it.
    /// </summary>
    abstract class AttrGetter
    {
        /// <exclude />
        public int typedIndex;
        /// <exclude />
       
        public static AttrGetter create(Attr attr){
		    // Null stays the result when the data type matches none of the seven cases below, so
		    // an unknown type yields null rather than an exception.
		    AttrGetter getter = null;
		    // Each case builds a new getter, so two attributes never share one typedIndex.
		    switch (attr.GetDataType()){
		    case DataType.BOOLEAN : getter = new BooleanGetter(); break;
		    case DataType.DATE : getter = new DateGetter(); break;
		    case DataType.DATETIME : getter = new DateTimeGetter(); break;
		    case DataType.DOUBLE : getter = new DoubleGetter(); break;
		    case DataType.INTEGER : getter = new IntegerGetter(); break;
		    case DataType.STRING : getter = new StringGetter(); break;
		    case DataType.TIME : getter = new TimeGetter(); break;
		    }
		    // The returned getter still has typedIndex 0; ClickDataRowSetImpl assigns the real
		    // index right after this call.
		    return getter;
	    }
	    /// <exclude />
	    public abstract object getObject(ClickDTO data);

        /// <exclude />
	    public virtual TDatetime getDateTime(ClickDTO currentClick){
		    // All seven base accessors throw the same type-mismatch error; only the override that
		    // matches the subclass's type returns data.
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual TTime getTime(ClickDTO currentClick){
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual string getString(ClickDTO currentClick){
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual TDouble getDouble(ClickDTO currentClick){
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual TDate getDate(ClickDTO currentClick){
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual TInteger getInteger(ClickDTO data) {
		    throw new APIException("attribute type mismatch");
	    }
	    /// <exclude />
	    public virtual TBoolean getBoolean(ClickDTO data) {
		    throw new APIException("attribute type mismatch");
	    }

    }


    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class DateTimeGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    // getObject goes through the typed accessor, so the boxed value and the typed value
		    // are read from the same array slot.
		    return getDateTime(data);
	    }
	    /// <exclude />
	    public override TDatetime getDateTime(ClickDTO data) {
		    // There is no bounds check here; an index past the end of datetimeData throws
		    // IndexOutOfRangeException from the array access.
		    return data.datetimeData[typedIndex];
	    }
	}

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class IntegerGetter : AttrGetter {
        /// <exclude />
        public override object getObject(ClickDTO data) {
		    return getInteger(data);
	    }
	    /// <exclude />
        public override TInteger getInteger(ClickDTO data) {
		    return data.integerData[typedIndex];
	    }
	}

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class TimeGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    return getTime(data);
	    }
	    /// <exclude />
	    public override TTime getTime(ClickDTO data) {
		    return data.timeData[typedIndex];
	    }
	}

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class StringGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    return getString(data);
	    }
	    /// <exclude />
	    public override string getString(ClickDTO data) {
		    // Unlike the other getters, the stored element is passed through TConvert.convert to
		    // turn it into a plain string.
		    return TConvert.convert(data.stringData[typedIndex]);
	    }
	}

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class DoubleGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    return getDouble(data);
	    }
	    /// <exclude />
	    public override TDouble getDouble(ClickDTO data) {
		    return data.doubleData[typedIndex];
	    }
    }

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class DateGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    return getDate(data);
	    }
	    /// <exclude />
	    public override TDate getDate(ClickDTO data) {
		    return data.dateData[typedIndex];
	    }

	}

    /// <seealso cref="Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess.AttrGetter" />
    class BooleanGetter : AttrGetter {
        /// <exclude />
	    public override object getObject(ClickDTO data) {
		    return getBoolean(data);
	    }
	    /// <exclude />
	    public override TBoolean getBoolean(ClickDTO data) {
		    return data.booleanData[typedIndex];
	    }
    }

}
