/*
 * Adds no behaviour to IntegerAttribute; the constructor passes its arguments straight through.
 */
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class HardbounceAttribute : IntegerAttribute
	{
		public HardbounceAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}
	}
}
