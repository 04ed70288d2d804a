/*
 * A recipient attribute of time type: reads and writes use the recipient record's timeData array
 * at typeAttrIndex, and each write also marks this attribute at arrayIndex in changedAttrs.
 * createAttrUpdate packs the attribute id and new value into the update message for the service.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using AttrData = Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class TimeAttribute : ContextAttribute
    {
        public TimeAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute)
        {
        }

        public override DataType GetDataType()
        {
            return DataType.TIME;
        }

        public override object getObject(RecipientData rd)
        {
            return getTime(rd);
        }

        public override TTime getTime(RecipientData rd)
        {
            return rd.timeData[typeAttrIndex];
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
        {
            // The boxed value must be a TTime; any other type throws InvalidCastException before
            // the array or the change flag is touched.
            updateTime(rd, changedAttrs, (TTime) value);
        }

        public override void updateTime(RecipientData rd, bool[] changedAttrs, TTime value)
        {
            rd.timeData[typeAttrIndex] = value;
            changedAttrs[arrayIndex] = true;
        }

        public override Apiservice.Recipient.AttrUpdate createAttrUpdate(object newValue)
        {
            AttrUpdate update = new AttrUpdate();
            update.id = id;
            update.timeData = (TTime) newValue;
            return update;
        }
    }
}
