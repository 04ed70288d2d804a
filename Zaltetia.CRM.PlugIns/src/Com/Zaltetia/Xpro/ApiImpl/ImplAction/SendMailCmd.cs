using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Apiservice.Action;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
   /// <summary>
   /// Service implementation of the command interface SendMail
   /// </summary>
   internal class SendMailCmd : CommandImpl, SendMailCommand {

      /// <summary>
      /// Wraps command data that already exists, so keys, values and type are taken as they come
      /// and nothing is set here.
      /// </summary>
      public SendMailCmd(CommandData data) : base(data) {
      }

      /// <summary>
      /// constructor to send a specified mailing. the command specific data is converted into a 
      /// string array and used as a bean data source to initialize the command data.
      /// </summary>
      /// <param name="listContextId">=> id of the listContext that is used for targeting</param>
      /// <param name="mailingId">=> mailing id of the news letter to be sent</param>
      public SendMailCmd(int listContextId, int mailingId) : base(new CommandData()) {
         data.type = (int)CommandType.SEND_MAIL;
         // Keys 1, 2 and 3 pair by position with the three values below; the getters read these
         // same keys.
         data.keys = TConvert.convert(new int[] {1, 2, 3});
         data.values =
            TConvert.convert(
               new string[] {
                  listContextId.ToString(),
                  mailingId.ToString(),
                  ((int)SendMailCmdType.SPECIFIC_MAILING).ToString()
               }
            );
      }

      /// <summary>
      /// constructor to send the last news letter. the command specific data is converted into a 
      /// string array and used as a bean data source to initialize the command data.
      /// </summary>
      /// <param name="listContextId">=> id of the listContext that is used for targeting</param>
      public SendMailCmd(int listContextId) : base(new CommandData()) {
         data.type = (int)CommandType.SEND_MAIL;
         data.keys = TConvert.convert(new int[] {1, 2, 3});
         data.values =
            TConvert.convert(
               new string[] { listContextId.ToString(), "0", ((int)SendMailCmdType.LAST_MAILING).ToString() }
            );
      }

      [ComVisible(true)]
      public SendMailCmdType GetCmdType() {
         // Key 3 holds the send type; when it is absent the command is treated as sending the last
         // mailing.
         TInteger cmdTypeInt = getInteger(3);
         if (cmdTypeInt == null) {
            return SendMailCmdType.LAST_MAILING;
         }
         return (SendMailCmdType) cmdTypeInt.value;
      }

      [ComVisible(true)]
      public TInteger GetListContextId() {
         return getInteger(1);
      }

      [ComVisible(true)]
      public TInteger GetMailingId() {
         return getInteger(2);
      }

      [ComVisible(true)]
      public override string ToString() {
         // Prints the raw integers, so the send type shows as its number, not its enum name.
         return
            "SendMailCommand" +
            " - listContextId: " + getInteger(1) +
            ", mailingId: " + getInteger(2) +
            ", cmdType: " + getInteger(3);
      }
   }
}
