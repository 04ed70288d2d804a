/*
 * Mirrors SubscriptionCmd for command type 6: it wraps a CommandData from CommandImpl.convert or
 * builds one from a list context id, UnsubscriptionCmdType and flag, then reads values back by
 * integer key through CommandImpl.getInteger.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	/// <summary>
	/// Command type 6, with the same three-key layout as SubUnsubscriptionCmd but using
	/// UnsubscriptionCmdType.
	/// </summary>
	internal class UnsubscriptionCmd : CommandImpl, UnsubscriptionCommand, Command
	{
		public UnsubscriptionCmd(CommandData data) :
			base(data)
		{
		}


		public UnsubscriptionCmd(int listContextId, UnsubscriptionCmdType type, bool processingEnabled) :
			base(new CommandData())
		{
			// This type code is what CommandImpl.convert switches on to rebuild this class from
			// CommandData.
			data.type = UNSUBSCRIBE_MEMBER_CMD_TYPE;
			data.keys = TConvert.convert(new int[3]
			{
				1,
				2,
				3
			});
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


		public UnsubscriptionCmdType GetCmdType()
		{
			TInteger integer = getInteger(2);
			if (integer == null)
			{
				// A missing kind defaults to UNSUBSCRIBE.
				return UnsubscriptionCmdType.UNSUBSCRIBE;
			}
			return (UnsubscriptionCmdType) integer.value;
		}


		public bool IsProcessingEnabled()
		{
			// A missing or empty value gives null here, so an unset flag reads as disabled, while
			// non-numeric text makes getInteger throw.
			TInteger integer = getInteger(3);
			if (integer == null)
			{
				return false;
			}
			// Only the exact value 1 counts as enabled.
			return integer.value == 1;
		}


		public override string ToString()
		{
			// Null values print as empty text, not as the getter defaults.
			return "UnsubscriptionCommand - listContextId: " + getInteger(1) + ", cmdType: " + getInteger(2) + ", processingEnabled: " + getInteger(3);
		}
	}
}
