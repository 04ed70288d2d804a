/*
 * Set-value command that stores the attribute id, the SetValueCmdType and the value text under
 * keys 1, 2 and 3.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
    internal class SetValueCmd : CommandImpl, SetValueCommand, Command
	{
		public SetValueCmd(CommandData data) :
			base(data)
		{
		}


		public SetValueCmd(int attributeId, SetValueCmdType type, string expr) :
			base(new CommandData())
		{
			data.type = SET_VALUE_CMD_TYPE;
			data.keys = TConvert.convert(new int[3]
			{
				1,
				2,
				3
			});
			// The expression is stored as given and not parsed, so GetExpression returns it
			// unchanged.
			data.values = TConvert.convert(new string[3]
			{
				attributeId.ToString(),
				((int) type).ToString(),
				expr
			});
		}


		public TInteger GetAttributeId()
		{
			return getInteger(1);
		}


		public SetValueCmdType GetCmdType()
		{
			TInteger integer = getInteger(2);
			if (integer == null)
			{
				// A missing type value reads as ABSOLUTE.
				return SetValueCmdType.ABSOLUTE;
			}
			return (SetValueCmdType) integer.value;
		}


		public string GetExpression()
		{
			return getParameter(3);
		}


		public override string ToString()
		{
			return "SetValueCommand - attributeId: " + getInteger(1) + ", cmdType: " + getInteger(2) + ", expression: " + getParameter(3);
		}
	}
}
