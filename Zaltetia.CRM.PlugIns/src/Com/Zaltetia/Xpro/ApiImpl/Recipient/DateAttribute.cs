/*
 * Maps one date recipient attribute onto RecipientData.dateData. getDate and getObject read the
 * slot at typeAttrIndex. updateDate and updateObject write that slot and set the attribute's flag
 * at arrayIndex in changedAttrs. createAttrUpdate builds an AttrUpdate carrying the id and the new
 * TDate.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class DateAttribute : ContextAttribute
	{
		public DateAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.Recipient.DataType GetDataType()
		{
			return Com.Zaltetia.Xpro.Api.Recipient.DataType.DATE;
		}

		[ComVisibleAttribute(true)]
		public override Object getObject(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return getDate(rd);
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.TDate getDate(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return rd.dateData[typeAttrIndex];
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			// Casting before delegating means a non-TDate value throws before anything changes.
			updateDate(rd, changedAttrs, (Com.Zaltetia.Xpro.Api.TDate)value);
		}

		[ComVisibleAttribute(true)]
		public override void updateDate(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TDate value)
		{
			rd.dateData[typeAttrIndex] = value;
			changedAttrs[arrayIndex] = true;
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate au = new Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate();
			au.id = id;
			// Only the id and the date field are filled, and rd and changedAttrs stay untouched
			// here.
			au.dateData = (Com.Zaltetia.Xpro.Api.TDate)newValue;
			return au;
		}
	}
}
