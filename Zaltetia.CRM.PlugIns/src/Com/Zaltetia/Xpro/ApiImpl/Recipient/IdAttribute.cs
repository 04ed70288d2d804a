/*
 * Exposes the recipient's own id as a read-only integer attribute. It reads RecipientData.id
 * rather than a typed array slot, so typeAttrIndex plays no part, and every update path throws
 * APIException.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class IdAttribute:ContextAttribute
	{
		public IdAttribute(RecipientContextImpl rc, AttrData attribute): base(rc, attribute)
		{
		}
		[ComVisible(true)]
		public override DataType GetDataType()
		{
			return DataType.INTEGER;
		}
		[ComVisible(true)]
		public override object getObject(RecipientData rd)
		{
			return getInteger(rd);
		}
		[ComVisible(true)]
		public override TInteger getInteger(RecipientData rd)
		{
			// A new TInteger wraps the row id on each call.
			return new TInteger{value=rd.id};
		}
		[ComVisible(true)]
		public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
		{
			// Throws before touching rd or changedAttrs, so a rejected update leaves the row and
			// its flags unchanged.
			throw new APIException("id attribute isn't updateable");
		}
		[ComVisible(true)]
		public override void updateInteger(RecipientData rd, bool[] changedAttrs, TInteger value)
		{
			throw new APIException("id attribute isn't updateable");
		}
		[ComVisible(true)]
		public override AttrUpdate createAttrUpdate(object newValue)
		{
			throw new APIException("id attribute isn't updateable");
		}
	}
}
