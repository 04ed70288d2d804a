/*
 * Keeps the datetime reads inherited from DatetimeAttribute but blocks every write path.
 * updateObject, updateDatetime and createAttrUpdate each throw APIException, so neither local
 * RecipientData nor an outgoing update can change this attribute.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class LastModificationAttribute : DatetimeAttribute
	{
		public LastModificationAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			// Overriding this too means a wrongly typed value still yields APIException, not the
			// base class's cast exception.
			throw new APIException("last modification attribute isn't updateable");
		}

		[ComVisibleAttribute(true)]
		public override void updateDatetime(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TDatetime value)
		{
			throw new APIException("last modification attribute isn't updateable");
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			throw new APIException("last modification attribute isn't updateable");
		}
	}
}
