/*
 * Maps a string attribute onto rd.stringData[typeAttrIndex], converting between .NET strings and
 * TString through TConvert.convert in both directions. Row updates set this attribute's changed
 * flag, and createAttrUpdate builds a one-attribute update for bulk server calls.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class StringAttribute:ContextAttribute
	{

		public StringAttribute(RecipientContextImpl rc, AttrData attribute): base(rc, attribute)
		{
		}
		[ComVisible(true)]
		public override DataType GetDataType()
		{
			return DataType.STRING;
		}
		[ComVisible(true)]
		public override object getObject(RecipientData rd)
		{
			return getString(rd);
		}
		[ComVisible(true)]
		public override string getString(RecipientData rd)
		{
			// The stored TString is converted back to a string on every read; no converted value
			// is cached.
			return TConvert.convert(rd.stringData[typeAttrIndex]);
		}
		[ComVisible(true)]
		public override void updateObject(RecipientData rd, bool[] changedAttrs, object value)
		{
			// The cast throws InvalidCastException for a non-string value; null passes through to
			// updateString.
			updateString(rd, changedAttrs, (string)value);
		}

		[ComVisible(true)]
		public override void updateString(RecipientData rd, bool[] changedAttrs, string value)
		{

			// maxStringLength is not checked here, so any length limit is left to the server when
			// the row is committed.
			rd.stringData[typeAttrIndex] = TConvert.convert(value);
			changedAttrs[arrayIndex] = true;
		}
		[ComVisible(true)]
		public override AttrUpdate createAttrUpdate(object newValue)
		{
			// Only id and stringData are set, with the value converted the same way as in row
			// updates.
			return new AttrUpdate
			       	{
						id = id,
						stringData = TConvert.convert((string)newValue)
			       	};
		}
	}
}
