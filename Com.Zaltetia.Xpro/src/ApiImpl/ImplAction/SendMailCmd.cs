/*
 * Send-mail command that stores the list context id, the mailing id and a SendMailCmdType as
 * strings under keys 1, 2 and 3. The getters parse these values back into integers.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	internal class SendMailCmd : CommandImpl, SendMailCommand, Command
	{
		public SendMailCmd(CommandData data) :
			base(data)
		{
		}


		public SendMailCmd(int listContextId, int mailingId) :
			base(new CommandData())
		{
			data.type = SEND_MAIL_CMD_TYPE;
			data.keys = TConvert.convert(new int[3]
			{
				1,
				2,
				3
			});
			data.values = TConvert.convert(new string[3]
			{
				listContextId.ToString(),
				mailingId.ToString(),
				((int) SendMailCmdType.SPECIFIC_MAILING).ToString()
			});
		}


		/// <summary>
		/// This last-mailing form stores "0" as the mailing id.
		/// </summary>
		public SendMailCmd(int listContextId) :
			base(new CommandData())
		{
			data.type = SEND_MAIL_CMD_TYPE;
			data.keys = TConvert.convert(new int[3]
			{
				1,
				2,
				3
			});
			data.values = TConvert.convert(new string[3]
			{
				listContextId.ToString(),
				"0",
				((int) SendMailCmdType.LAST_MAILING).ToString()
			});
		}


		public SendMailCmdType GetCmdType()
		{
			TInteger integer = getInteger(3);
			if (integer == null)
			{
				// A missing type value reads as LAST_MAILING.
				return SendMailCmdType.LAST_MAILING;
			}
			return (SendMailCmdType) integer.value;
		}


		public TInteger GetListContextId()
		{
			return getInteger(1);
		}


		public TInteger GetMailingId()
		{
			return getInteger(2);
		}


		public override string ToString()
		{
			// The values are printed as the TInteger objects themselves, null when absent.
			return "SendMailCommand - listContextId: " + getInteger(1) + ", mailingId: " + getInteger(2) + ", cmdType: " + getInteger(3);
		}
	}
}
