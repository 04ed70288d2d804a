/*
 * Maps one double recipient attribute onto RecipientData.doubleData. getDouble and getObject read
 * the slot at typeAttrIndex. Updates write that slot and mark the attribute in changedAttrs at
 * arrayIndex. createAttrUpdate returns an AttrUpdate holding the id and the new TDouble.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class DoubleAttribute : ContextAttribute
	{
		public DoubleAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.Recipient.DataType GetDataType()
		{
			return Com.Zaltetia.Xpro.Api.Recipient.DataType.DOUBLE;
		}

		[ComVisibleAttribute(true)]
		public override Object getObject(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return getDouble(rd);
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.TDouble getDouble(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return rd.doubleData[typeAttrIndex];
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			// The cast throws for a value that is not a TDouble, so no partial update happens.
			updateDouble(rd, changedAttrs, (Com.Zaltetia.Xpro.Api.TDouble)value);
		}

		[ComVisibleAttribute(true)]
		public override void updateDouble(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TDouble value)
		{
			rd.doubleData[typeAttrIndex] = value;
			changedAttrs[arrayIndex] = true;
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate au = new Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate();
			au.id = id;
			// This builds an outgoing change only, and the local RecipientData is not modified.
			au.doubleData = (Com.Zaltetia.Xpro.Api.TDouble)newValue;
			return au;
		}
	}
}
