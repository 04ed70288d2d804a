/*
 * A datetime recipient attribute that can be read but not changed: it keeps DatetimeAttribute's
 * getters and overrides both local write paths and update-message creation to throw APIException.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using AttrData = Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class LastModificationAttribute : DatetimeAttribute
    {
        public LastModificationAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute)
        {
        }

        public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
        {
            // Throws before touching rd or changedAttrs, so a rejected write leaves no change flag
            // set.
            throw new APIException("last modification attribute isn't updateable");
        }

        public override void updateDatetime(RecipientData rd, bool[] changedAttrs, TDatetime value)
        {
            throw new APIException("last modification attribute isn't updateable");
        }

        public override Apiservice.Recipient.AttrUpdate createAttrUpdate(object newValue)
        {
            throw new APIException("last modification attribute isn't updateable");
        }
    }
}
