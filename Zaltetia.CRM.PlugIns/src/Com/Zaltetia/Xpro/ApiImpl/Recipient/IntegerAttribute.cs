/*
 * Maps an integer attribute onto rd.integerData[typeAttrIndex]. Row updates store the value and
 * set this attribute's changed flag, and createAttrUpdate builds a one-attribute update for bulk
 * server calls.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class IntegerAttribute:ContextAttribute
	{

		public IntegerAttribute(RecipientContextImpl rc, AttrData attribute): base(rc, attribute)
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
			// typeAttrIndex must be a valid index into integerData; the not-accessible marker -2
			// throws IndexOutOfRangeException here.
			return rd.integerData[typeAttrIndex];
		}

		[ComVisible(true)]
		public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
		{
			// The cast throws InvalidCastException for a value that is not a TInteger.
			updateInteger(rd, changedAttrs, (TInteger)value);
		}

		[ComVisible(true)]
		public override void updateInteger(RecipientData rd, bool[] changedAttrs, TInteger value)
		{
			rd.integerData[typeAttrIndex] = value;
			// Setting the flag is what makes a later commit include this attribute.
			changedAttrs[arrayIndex] = true;
		}
	    [ComVisible(true)]
		public override AttrUpdate createAttrUpdate(object newValue)
		{
			// Only id and integerData are set, so the update names a single attribute and its new
			// value.
			return new AttrUpdate
			       	{
						id = id,
						integerData=(TInteger)newValue
			       	};
		}
	}
}
