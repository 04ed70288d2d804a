/*
 * A recipient attribute with no members beyond its constructor, so reading, writing and update
 * messages all come from IntegerAttribute.
 */
using Com.Zaltetia.Xpro.Api.Property;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using AttrData = Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class HardbounceAttribute : IntegerAttribute
    {
        public HardbounceAttribute(RecipientContextImpl rc, AttrData attribute) : base(rc, attribute)
        {
        }
    }
}
