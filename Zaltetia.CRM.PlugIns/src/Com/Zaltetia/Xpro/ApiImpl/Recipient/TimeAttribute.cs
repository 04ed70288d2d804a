using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	/// <summary>
	/// Reads its value from timeData at typeAttrIndex, a position among the time values. It flags
	/// changes in changedAttrs at arrayIndex, a separate position.
	/// </summary>
	internal class TimeAttribute : ContextAttribute
	{
		public TimeAttribute(RecipientContextImpl rc, Xpro.Apiservice.Recipient.AttrData attribute) :
			base(rc, attribute)
		{
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.Recipient.DataType GetDataType()
		{
			return Com.Zaltetia.Xpro.Api.Recipient.DataType.TIME;
		}

		[ComVisibleAttribute(true)]
		public override Object getObject(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return getTime(rd);
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Api.TTime getTime(Xpro.Apiservice.Recipient.RecipientData rd)
		{
			return rd.timeData[typeAttrIndex];
		}

		[ComVisibleAttribute(true)]
		public override void updateObject(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Object value)
		{
			// A value of any other type makes this cast throw before anything is stored.
			updateTime(rd, changedAttrs, (Com.Zaltetia.Xpro.Api.TTime)value);
		}

		[ComVisibleAttribute(true)]
		public override void updateTime(Xpro.Apiservice.Recipient.RecipientData rd, bool[] changedAttrs, Com.Zaltetia.Xpro.Api.TTime value)
		{
			rd.timeData[typeAttrIndex] = value;
			// Storing the value without this flag would leave changedAttrs unaware of the new
			// value.
			changedAttrs[arrayIndex] = true;
		}

		[ComVisibleAttribute(true)]
		public override Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate createAttrUpdate(Object newValue)
		{
			Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate au = new Com.Zaltetia.Xpro.Apiservice.Recipient.AttrUpdate();
			// The update carries only the id and the time field. The other typed fields keep their
			// defaults.
			au.id = id;
			au.timeData = (Com.Zaltetia.Xpro.Api.TTime)newValue;
			return au;
		}
	}
}
