/*
 * Describes one recipient attribute of a recipient context, copied from an AttrData record when it
 * is built, and reads or writes that attribute in a RecipientData row. Subclasses override only
 * the typed getter and updater that match their data type, plus the abstract object, update and
 * AttrUpdate members, so every other typed accessor throws "attribute type mismatch". Two indexes
 * work together: typeAttrIndex picks the slot in the row's per-type array, such as integerData,
 * and arrayIndex picks the flag in the changedAttrs array that the row set passes along when it
 * builds a commit.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal abstract class ContextAttribute:Attr
    {
        /// <summary>
        /// Marker value of typeAttrIndex meaning the attribute has no slot in the row data;
        /// isAccessible compares against it.
        /// </summary>
        [ComVisible(true)]
        public const int TYPE_ARRAY_INDEX_NOT_ACCESSIBLE = -2;
        /// <summary>
        /// Server-side attribute id; subclasses put it into the AttrUpdate so the server knows
        /// which attribute a bulk update targets.
        /// </summary>
        protected readonly int id;
        protected readonly string name;
        protected readonly int maxStringLength;
        protected readonly AttributeType type;
        protected readonly int listContextId;
        protected readonly Features featureId;
        /// <summary>
        /// Position of this attribute's flag in the changedAttrs array, which RecipientRowSetImpl
        /// sizes by the context's updateable attribute count.
        /// </summary>
        protected readonly int arrayIndex;
        [ComVisible(true)]
        public readonly int typeAttrIndex;
        protected readonly RecipientContextImpl rc;
        [ComVisible(true)]
        public abstract DataType GetDataType();
        [ComVisible(true)]
        public abstract AttrUpdate createAttrUpdate(object newValue);
        [ComVisible(true)]
        public abstract object getObject(RecipientData rd);
        /// <summary>
        /// The subclasses shown write the value into their typed array slot and set
        /// changedAttrs[arrayIndex] to true.
        /// </summary>
        [ComVisible(true)]
        public abstract void updateObject(RecipientData rd, bool[] changedAttrs, object value);

        public ContextAttribute(RecipientContextImpl rc, AttrData attribute)
        {
            this.rc = rc;
            id = attribute.id;
            arrayIndex = attribute.arrayIndex;
            typeAttrIndex = attribute.typeArrayIndex;
            // The name is kept only when attrType is 3 or 5; for every other type GetName returns
            // null.
            if ((attribute.attrType == 5) ||
                (attribute.attrType == 3))
            {
                name = attribute.name;
            }
            else
            {
                name = null;
            }
            maxStringLength = attribute.maxStringLength;
            // The raw integer codes are cast straight to the enums, so a code with no named member
            // still carries that numeric value.
            type = (AttributeType)attribute.attrType;
            listContextId = attribute.listContextId;
            featureId = (Features)attribute.featureId;
        }
        [ComVisible(true)]
        public int GetId()
        {
            return id;
        }
        [ComVisible(true)]
        public string GetName()
        {
            return name;
        }
        [ComVisible(true)]
        public bool isAccessible()
        {
            return (typeAttrIndex != TYPE_ARRAY_INDEX_NOT_ACCESSIBLE);
        }
        [ComVisible(true)]
        public AttributeType GetAttrType()
        {
            return type;
        }
        [ComVisible(true)]
        public int GetMaxStringLength()
        {
            return maxStringLength;
        }
        [ComVisible(true)]
        public int GetListContextId()
        {
            return listContextId;
        }
        [ComVisible(true)]
        public Features GetFeatureId()
        {
            return featureId;
        }
        [ComVisible(true)]
        public RecipientContextImpl GetContext()
        {
            return rc;
        }
        [ComVisible(true)]
        public virtual string getString(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TBoolean getBoolean(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TInteger getInteger(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TDouble getDouble(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TDate getDate(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TTime getTime(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual TDatetime getDatetime(RecipientData rd)
        {
            throw new APIException("attribute type mismatch");
        }

        [ComVisible(true)]
        public virtual void updateString(RecipientData rd, bool[] changedAttrs, string value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateBoolean(RecipientData rd, bool[] changedAttrs, TBoolean value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateInteger(RecipientData rd, bool[] changedAttrs, TInteger value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateDouble(RecipientData rd, bool[] changedAttrs, TDouble value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateDate(RecipientData rd, bool[] changedAttrs, TDate value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateTime(RecipientData rd, bool[] changedAttrs, TTime value)
        {
            throw new APIException("attribute type mismatch");
        }
        [ComVisible(true)]
        public virtual void updateDatetime(RecipientData rd, bool[] changedAttrs, TDatetime value)
        {
            throw new APIException("attribute type mismatch");
        }
    }
}
