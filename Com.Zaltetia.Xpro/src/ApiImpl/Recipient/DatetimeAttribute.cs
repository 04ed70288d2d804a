/*
 * A recipient attribute of datetime type: its value lives in the recipient record's datetimeData
 * array at typeAttrIndex, and each write also sets this attribute's flag at arrayIndex in the
 * caller's changedAttrs array. createAttrUpdate builds the service update message from the
 * attribute id and the new value.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using AttrData = Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class DatetimeAttribute : ContextAttribute
    {
        public DatetimeAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute)
        {
        }

        public override DataType GetDataType()
        {
            return DataType.DATETIME;
        }

        public override object getObject(RecipientData rd)
        {
            return getDatetime(rd);
        }

        public override TDatetime getDatetime(RecipientData rd)
        {
            return rd.datetimeData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
        {
            // The boxed value must be a TDatetime; a value of another type throws
            // InvalidCastException before anything is written or flagged.
            updateDatetime(rd, changedAttrs, (TDatetime) value);
        }

        public override void updateDatetime(RecipientData rd, bool[] changedAttrs, TDatetime value)
        {
            rd.datetimeData[typeAttrIndex] = value;
            changedAttrs[arrayIndex] = true;
        }

        public override Apiservice.Recipient.AttrUpdate createAttrUpdate(object newValue)
        {
            AttrUpdate update = new AttrUpdate();
            update.id = id;
            update.datetimeData = (TDatetime) newValue;
            return update;
        }
    }
}
