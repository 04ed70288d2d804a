/*
 * Maps one datetime recipient attribute onto RecipientData.datetimeData. Getters read the slot at
 * typeAttrIndex, and updates write it and flag arrayIndex in changedAttrs. createAttrUpdate wraps
 * a new TDatetime with the attribute id. The update methods are virtual, so
 * LastModificationAttribute overrides them to block every write.
 */
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	internal class DatetimeAttribute : ContextAttribute
	{
		public DatetimeAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.Recipient.DataType GetDataType()
		{
			return Com.Zaltetia.Xpro.Api.Recipient.DataType.DATETIME;
		}

		[ComVisibleAttribute(true)]
		public override Object getObject(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return getDatetime(rd);
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.TDatetime getDatetime(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			// typeAttrIndex indexes the datetime array only; the separate arrayIndex is used for
			// changedAttrs.
			return rd.datetimeData[typeAttrIndex];
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			updateDatetime(rd, changedAttrs, (Com.Zaltetia.Xpro.Api.TDatetime)value);
		}

		[ComVisibleAttribute(true)]
		public override void updateDatetime(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TDatetime value)
		{
			rd.datetimeData[typeAttrIndex] = value;
			// The flag is how the caller finds changed attributes, and storing into datetimeData
			// alone would leave the change unmarked.
			changedAttrs[arrayIndex] = true;
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate au = new Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate();
			au.id = id;
			au.datetimeData = (Com.Zaltetia.Xpro.Api.TDatetime)newValue;
			return au;
		}
	}
}
