/*
 * Binds one boolean recipient attribute to its slot in RecipientData.booleanData. Reads return the
 * stored TBoolean. Writes store the value and set this attribute's flag in the caller's
 * changedAttrs array. createAttrUpdate packages a new value with the attribute id.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class BooleanAttribute : ContextAttribute
	{
		public BooleanAttribute(RecipientContextImpl rc, Com.Zaltetia.Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.Recipient.DataType GetDataType()
		{
			return Com.Zaltetia.Xpro.Api.Recipient.DataType.BOOLEAN;
		}

		[ComVisibleAttribute(true)]
		public override Object getObject(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			// The untyped getter delegates to the typed one, so both read the same slot.
			return getBoolean(rd);
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.TBoolean getBoolean(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return rd.booleanData[typeAttrIndex];
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			// A value that is not a TBoolean fails the cast before rd or changedAttrs are
			// modified.
			updateBoolean(rd, changedAttrs, (Com.Zaltetia.Xpro.Api.TBoolean)value);
		}

		[ComVisibleAttribute(true)]
		public override void updateBoolean(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TBoolean value)
		{
			rd.booleanData[typeAttrIndex] = value;
			// typeAttrIndex picks the position inside booleanData, while arrayIndex picks this
			// attribute's flag in changedAttrs.
			changedAttrs[arrayIndex] = true;
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate au = new Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate();
			au.id = id;
			au.booleanData = (Com.Zaltetia.Xpro.Api.TBoolean)newValue;
			return au;
		}
	}
}
