/*
 * Command that carries no parameters. Only its type code is set, whether it is new from the
 * factory or wrapped from service data.
 */
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
    internal class DeleteRecipientCmd : CommandImpl, DeleteRecipientCommand, Command
	{
		public DeleteRecipientCmd(CommandData data) :
			base(data)
		{
		}


		public DeleteRecipientCmd() :
			base(new CommandData())
		{
			data.type = DELETE_MEMBER_CMD_TYPE;
		}


		public override string ToString()
		{
			return "DeleteRecipientCommand";
		}
	}
}
