/*
 * Maps each recipient attribute described by an AttrData onto the typed storage of a RecipientData
 * row. ContextAttribute holds the attribute's metadata and two indexes. typeAttrIndex picks the
 * slot in the row's per-type array, such as stringData or integerData. arrayIndex picks the flag
 * in the caller's changedAttrs array. Each subclass overrides only the getter and updater of its
 * own type, plus getObject and updateObject, which cast and delegate to them; any other typed call
 * reaches a base default and throws an APIException. createAttrUpdate packs one value into an
 * AttrUpdate keyed by the attribute id, for changes made on the server rather than in a local row.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using TDate = Com.Zaltetia.Xpro.Api.TDate;
using TDatetime = Com.Zaltetia.Xpro.Api.TDatetime;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    /// <summary>
    /// base class for attributes stored in RecipientContext
    /// </summary>
    internal abstract class ContextAttribute : Attr
    {
        /// <summary>
        /// data cannot be accessed because MAX_ARRAY_SIZE is exceeded
        /// </summary>
        public const int TYPE_ARRAY_INDEX_NOT_ACCESSIBLE = -2;

        /// <summary>
        /// identifier - 0 <= id
        /// </summary>
        protected readonly int id;

        /// <summary>
        /// the attributes name
        /// </summary>
        protected readonly string name;

        /// <summary>
        /// the maximum string length
        /// </summary>
        protected readonly int maxStringLength;

        /// <summary>
        /// the type of this attribute - see AttributeType
        /// </summary>
        protected readonly AttributeType type;

        /// <summary>
        /// id of associated RecipientListContext
        /// </summary>
        protected readonly int listContextId;

        /// <summary>
        /// id of features containing the attribute
        /// </summary>
        protected readonly Api.Features featureId;

        /// <summary>
        /// the index into the recipient data type arraies
        /// </summary>
        protected readonly int arrayIndex;

        /// <summary>
        /// the index into type data type arraies
        /// eg. string array in server data type
        /// </summary>
        public readonly int typeAttrIndex;

        /// <summary>
        /// attributes RecipientContext
        /// </summary>
        protected readonly RecipientContextImpl rc;

        /// <summary>
        /// Each subclass reports the DataType of the per-type array it reads; IdAttribute reports
        /// INTEGER although its value comes from the row id.
        /// </summary>
        public abstract DataType GetDataType();
        /// <summary>
        /// Builds a payload for a server-side change without touching any RecipientData; the cast
        /// in each override throws InvalidCastException when newValue is of another type.
        /// </summary>
        public abstract AttrUpdate createAttrUpdate(object newValue);
        /// <summary>
        /// Untyped read: each override forwards to its own typed getter, so the object returned has
        /// that getter's result type.
        /// </summary>
        public abstract object getObject(RecipientData rd);
        /// <summary>
        /// Untyped write: overrides cast value to their own type and forward to the typed updater,
        /// which also sets changedAttrs[arrayIndex].
        /// </summary>
        public abstract void updateObject(RecipientData rd, bool[] changedAttrs, object value);

        /// <summary>
        /// Copies the metadata out of the AttrData; attrType and featureId are plain integers cast
        /// to their enums, so a number with no matching member still becomes an enum value.
        /// </summary>
        public ContextAttribute(RecipientContextImpl rc, AttrData attribute) {
            this.rc = rc;
            id = attribute.id;
            arrayIndex = attribute.arrayIndex;
            typeAttrIndex = attribute.typeArrayIndex;
            // Only STRING and UNIQUE_STRING attributes keep their name; for every other type
            // GetName returns null.
            if ((attribute.attrType == (int) AttributeType.STRING) || (attribute.attrType == (int) AttributeType.UNIQUE_STRING)) {
                name = attribute.name;
            } else {
                name = null;
            }
            maxStringLength = attribute.maxStringLength;
            type = (AttributeType) attribute.attrType;
            listContextId = attribute.listContextId;
            featureId = (Api.Features) attribute.featureId;
        }

        public int GetId() {
            return id;
        }

        public string GetName() {
            return name;
        }

        /// <summary>
        /// True unless typeAttrIndex is TYPE_ARRAY_INDEX_NOT_ACCESSIBLE (-2); for such an attribute
        /// the typed accessors of the subclasses below would index their arrays with -2 and throw
        /// IndexOutOfRangeException.
        /// </summary>
        public bool isAccessible() {
            return ((typeAttrIndex != TYPE_ARRAY_INDEX_NOT_ACCESSIBLE));
        }

        public AttributeType GetAttrType() {
            return type;
        }

        public int GetMaxStringLength() {
            return maxStringLength;
        }

        public int GetListContextId() {
            return listContextId;
        }

        public Api.Features GetFeatureId() {
            return featureId;
        }

        public RecipientContextImpl GetContext() {
            return rc;
        }


        /// <summary>
        /// Default for every typed getter: a subclass overrides only the one matching its type, so
        /// asking a StringAttribute for getInteger, for example, lands here and throws.
        /// </summary>
        public virtual string getString(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual Api.TBoolean getBoolean(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual Api.TInteger getInteger(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual Api.TDouble getDouble(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual TDate getDate(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual TTime getTime(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }

        public virtual TDatetime getDatetime(RecipientData rd) {
            throw new APIException("attribute type mismatch");
        }


        /// <summary>
        /// Same pattern for writes: a mismatched updater throws before either the row or
        /// changedAttrs is touched.
        /// </summary>
        public virtual void updateString(RecipientData rd, bool[] changedAttrs, string value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateBoolean(RecipientData rd, bool[] changedAttrs, Api.TBoolean value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateInteger(RecipientData rd, bool[] changedAttrs, Api.TInteger value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateDouble(RecipientData rd, bool[] changedAttrs, Api.TDouble value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateDate(RecipientData rd, bool[] changedAttrs, TDate value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateTime(RecipientData rd, bool[] changedAttrs, TTime value) {
            throw new APIException("attribute type mismatch");
        }

        public virtual void updateDatetime(RecipientData rd, bool[] changedAttrs, TDatetime value) {
            throw new APIException("attribute type mismatch");
        }
    }

    /// <summary>
    /// Exposes the row's own id as a read-only INTEGER attribute; it reads RecipientData.id, not
    /// integerData, and so never uses typeAttrIndex.
    /// </summary>
    internal class IdAttribute : ContextAttribute
    {
        public IdAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.INTEGER;
        }

        public override object getObject(RecipientData rd) {
            return getInteger(rd);
        }

        /// <summary>
        /// A new TInteger is built on each call from rd.id.
        /// </summary>
        public override Api.TInteger getInteger(RecipientData rd) {
            var ti = new Api.TInteger();
            ti.value = rd.id;
            return ti;
        }

        /// <summary>
        /// All three write paths throw, so an id can neither be edited in a row nor set on the
        /// server through createAttrUpdate.
        /// </summary>
        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            throw new APIException("id attribute isn't updateable");
        }

        public override void updateInteger(RecipientData rd, bool[] changedAttrs, Api.TInteger value) {
            throw new APIException("id attribute isn't updateable");
        }

        public override AttrUpdate createAttrUpdate(object newValue) {
            throw new APIException("id attribute isn't updateable");
        }
    }

    /// <summary>
    /// The row keeps strings as Apiservice.TString values in stringData; TConvert.convert
    /// translates on the way in and on the way out.
    /// </summary>
    internal class StringAttribute : ContextAttribute
    {
        public StringAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.STRING;
        }

        public override object getObject(RecipientData rd) {
            return getString(rd);
        }

        /// <summary>
        /// Converts the stored Apiservice.TString at typeAttrIndex back into a string.
        /// </summary>
        public override string getString(RecipientData rd) {
            return TConvert.convert(rd.stringData[typeAttrIndex]);
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            updateString(rd, changedAttrs, (string) value);
        }

        /// <summary>
        /// Example: with typeAttrIndex 2 and arrayIndex 5, this writes rd.stringData[2] and sets
        /// changedAttrs[5]. The first index counts only string attributes, while the second counts
        /// all updateable attributes, which is how RecipientRowSetImpl sizes changedAttrs.
        /// </summary>
        public override void updateString(RecipientData rd, bool[] changedAttrs, string value) {
            rd.stringData[typeAttrIndex] = TConvert.convert(value);
            changedAttrs[arrayIndex] = true;
        }

        /// <summary>
        /// Only id and stringData are filled; the id tells the receiver which attribute the value
        /// belongs to. A null newValue passes the string cast and reaches TConvert.convert.
        /// </summary>
        public override AttrUpdate createAttrUpdate(object newValue) {
            var attrUpdate = new AttrUpdate();
            attrUpdate.id = id;
            attrUpdate.stringData = TConvert.convert((string) newValue);
            return attrUpdate;
        }
    }

    internal class IntegerAttribute : ContextAttribute
    {
        public IntegerAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.INTEGER;
        }

        public override object getObject(RecipientData rd) {
            return getInteger(rd);
        }

        public override Api.TInteger getInteger(RecipientData rd) {
            return rd.integerData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            updateInteger(rd, changedAttrs, (Api.TInteger) value);
        }

        /// <summary>
        /// The whole element is replaced rather than changed in place, which leaves the original
        /// row untouched when rd is a working copy holding its own cloned array.
        /// </summary>
        public override void updateInteger(RecipientData rd, bool[] changedAttrs, Api.TInteger value) {
            rd.integerData[typeAttrIndex] = value;
            changedAttrs[arrayIndex] = true;
        }

        /// <summary>
        /// Same shape as the string version, but the value is stored unconverted in integerData.
        /// </summary>
        public override AttrUpdate createAttrUpdate(object newValue) {
            var attrUpdate = new AttrUpdate();
            attrUpdate.id = id;
            attrUpdate.integerData = (Api.TInteger) newValue;
            return attrUpdate;
        }
    }


    /// <summary>
    /// Boolean, double and date attributes follow the IntegerAttribute pattern, using booleanData,
    /// doubleData and dateData.
    /// </summary>
    internal class BooleanAttribute : ContextAttribute
    {
        public BooleanAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.BOOLEAN;
        }

        public override object getObject(RecipientData rd) {
            return getBoolean(rd);
        }

        public override Api.TBoolean getBoolean(RecipientData rd) {
            return rd.booleanData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            updateBoolean(rd, changedAttrs, (Api.TBoolean) value);
        }

        public override void updateBoolean(RecipientData rd, bool[] changedAttrs, Api.TBoolean value) {
            rd.booleanData[typeAttrIndex] = value;
            // Like every updater here, it sets the flag even when value equals the stored one, so
            // changedAttrs records writes, not differences.
            changedAttrs[arrayIndex] = true;
        }

        public override AttrUpdate createAttrUpdate(object newValue) {
            var attrUpdate = new AttrUpdate();
            attrUpdate.id = id;
            attrUpdate.booleanData = (Api.TBoolean) newValue;
            return attrUpdate;
        }
    }

    internal class DoubleAttribute : ContextAttribute
    {
        public DoubleAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.DOUBLE;
        }

        public override object getObject(RecipientData rd) {
            return getDouble(rd);
        }

        public override Api.TDouble getDouble(RecipientData rd) {
            // Returns whatever the array holds at typeAttrIndex; no conversion is applied, unlike
            // strings.
            return rd.doubleData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            updateDouble(rd, changedAttrs, (Api.TDouble) value);
        }

        public override void updateDouble(RecipientData rd, bool[] changedAttrs, Api.TDouble value) {
            rd.doubleData[typeAttrIndex] = value;
            changedAttrs[arrayIndex] = true;
        }

        public override AttrUpdate createAttrUpdate(object newValue) {
            var attrUpdate = new AttrUpdate();
            attrUpdate.id = id;
            attrUpdate.doubleData = (Api.TDouble) newValue;
            return attrUpdate;
        }
    }

    internal class DateAttribute : ContextAttribute
    {
        public DateAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute) {
        }

        public override DataType GetDataType() {
            return DataType.DATE;
        }

        public override object getObject(RecipientData rd) {
            return getDate(rd);
        }

        public override TDate getDate(RecipientData rd) {
            // The returned TDate is the element stored in the row's dateData slot.
            return rd.dateData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value) {
            updateDate(rd, changedAttrs, (TDate) value);
        }

        public override void updateDate(RecipientData rd, bool[] changedAttrs, TDate value) {
            rd.dateData[typeAttrIndex] = value;
            changedAttrs[arrayIndex] = true;
        }

        /// <summary>
        /// The date is placed in dateData of the AttrUpdate; the other typed fields are left as the
        /// new AttrUpdate has them.
        /// </summary>
        public override AttrUpdate createAttrUpdate(object newValue) {
            var attrUpdate = new AttrUpdate();
            attrUpdate.id = id;
            attrUpdate.dateData = (TDate) newValue;
            return attrUpdate;
        }
    }
}
