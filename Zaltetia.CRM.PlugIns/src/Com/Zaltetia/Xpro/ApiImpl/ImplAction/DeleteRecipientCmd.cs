using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
   /// <summary>
   /// Service implementation of the command interface DeleteRecipient
   /// </summary>
   internal class DeleteRecipientCmd : CommandImpl, DeleteRecipientCommand {

      /// <summary>
      /// Wraps existing command data without changing it.
      /// </summary>
      public DeleteRecipientCmd(CommandData data) : base(data) {
      }

      /// <summary>
      /// constructor to delete a recipient.
      /// </summary>
      public DeleteRecipientCmd() : base(new CommandData()) {
         // Only the command type is set; no keys or values are stored for a delete.
         data.type = (int)CommandType.DELETE_LIST_RECIPIENT;
      }

      [ComVisible(true)]
      public override string ToString() {
         return "DeleteRecipientCommand";
      }
   }
}
