/*
 * Combined subscribe or unsubscribe command that stores the list context id, the
 * SubUnsubscriptionCmdType and the processing flag under keys 1, 2 and 3.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
    internal class SubUnsubscriptionCmd : CommandImpl, SubUnsubscriptionCommand, Command
	{
		public SubUnsubscriptionCmd(CommandData data) :
			base(data)
		{
		}


		public SubUnsubscriptionCmd(int listContextId, SubUnsubscriptionCmdType type, bool processingEnabled) :
			base(new CommandData())
		{
			data.type = CHANGE_SUBSCRIPTION_CMD_TYPE;
			data.keys = TConvert.convert(new int[3]
			{
				1,
				2,
				3
			});
			// The flag is stored as "1" or "0".
			data.values = TConvert.convert(new string[3]
			{
				listContextId.ToString(),
				((int) type).ToString(),
				processingEnabled ? "1" : "0"
			});
		}


		public TInteger GetListContextId()
		{
			return getInteger(1);
		}


		public SubUnsubscriptionCmdType GetCmdType()
		{
			TInteger integer = getInteger(2);
			if (integer == null)
			{
				// A missing type value reads as SUBSCRIBE.
				return SubUnsubscriptionCmdType.SUBSCRIBE;
			}
			return (SubUnsubscriptionCmdType) integer.value;
		}


		public bool IsProcessingEnabled()
		{
			TInteger integer = getInteger(3);
			if (integer == null)
			{
				return false;
			}
			// Only the value 1 counts as enabled. A missing value reads as false.
			return integer.value == 1;
		}


		public override string ToString()
		{
			return "SubUnsubscriptionCommand - listContextId: " + getInteger(1) + ", cmdType: " + getInteger(2) + ", processingEnabled: " + getInteger(3);
		}
	}
}
