using Com.Zaltetia.Xpro.Api.Action;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction {
   /// <summary>
   /// Command Factory implementation within the server 
   /// </summary>
   internal class CommandFactoryImpl : CommandFactory {
      /// <summary>
      /// Creation of a delete recipient cmd
      /// </summary>
      /// <returns>delete recipient command</returns>
      [ComVisible(true)]
      public DeleteRecipientCommand CreateDeleteRecipientCmd() {
         return new DeleteRecipientCmd();
      }

      /// <summary>
      /// Creation of a set value cmd
      /// </summary>
      /// <param name="attributeId">=> attribute id</param>
      /// <param name="expression">=> the attribute value</param>      
      [ComVisible(true)]
      public SetValueCommand CreateSetValueCmd(
         int attributeId,
         string expression) {
         // The free-form variant: the expression is passed on as given, with FREE_EXPRESSION as
         // its type.
         return
            new SetValueCmd(attributeId, SetValueCmdType.FREE_EXPRESSION, expression);
      }

      /// <summary>
      /// Creation of a set absolute value cmd
      /// </summary>
      /// <param name="attributeId">=> attribute id</param>
      /// <param name="absoluteValue">=> the absolute attribute value</param>      
      [ComVisible(true)]
      public SetValueCommand CreateSetAbsoluteValueCmd(
         int attributeId,
         string absoluteValue) {
         // Same attribute and value layout as the other setters; only the set type differs, here
         // ABSOLUTE.
         return
            new SetValueCmd(attributeId, SetValueCmdType.ABSOLUTE, absoluteValue);
      }

      /// <summary>
      /// Creation of a set relative value cmd
      /// </summary>
      /// <param name="attributeId">=> attribute id</param>
      /// <param name="relativeValue">=> the relative attribute value</param>      
      [ComVisible(true)]
      public SetValueCommand CreateSetRelativeValueCmd(
         int attributeId,
         string relativeValue) {
         // RELATIVE type, so the value is stored in the same slot as the absolute and free forms.
         return
            new SetValueCmd(attributeId, SetValueCmdType.RELATIVE, relativeValue);
      }

      /// <summary>
      /// Creation of a subscribe cmd to be used for DOI
      /// </summary>
      /// <param name="listContextId">=> list context id</param>
      /// <param name="subscriptionProcessingEnabled">
      /// => flag indicating whether subscription rule processing is enabled
      /// </param>
      [ComVisible(true)]
      public SubUnsubscriptionCommand CreateSubscriptionCmd(
         int listContextId,
         bool subscriptionProcessingEnabled) {
         // This method and its unsubscribe partner return the combined SubUnsubscriptionCommand;
         // the methods ending in 2 return the separate subscription and unsubscription types.
         return
            new SubUnsubscriptionCmd(
               listContextId, 
               SubUnsubscriptionCmdType.SUBSCRIBE,
               subscriptionProcessingEnabled
               );
      }

      /// <summary>
      /// Creation of a unsubscribe cmd
      /// </summary>
      /// <param name="listContextId">=> list context id</param>
      /// <param name="unsubscriptionProcessingEnabled">
      /// => flag indicating whether unsubscription rule processing is enabled
      /// </param>
      [ComVisible(true)]
      public SubUnsubscriptionCommand CreateUnsubscriptionCmd(
         int listContextId,
         bool unsubscriptionProcessingEnabled) {
         return
            new SubUnsubscriptionCmd(
               listContextId,
               SubUnsubscriptionCmdType.UNSUBSCRIBE,
               unsubscriptionProcessingEnabled
               );
      }

      /// <summary>
      /// Creation of a unsubscribe all cmd
      /// </summary>
      [ComVisible(true)]
      public SubUnsubscriptionCommand CreateUnsubscribeAllCmd() {
         // List context id 1 is passed only because the constructor needs one; processing is
         // always off for unsubscribe-all.
         return
            new SubUnsubscriptionCmd(
               1,
               SubUnsubscriptionCmdType.UNSUBSCRIBE_ALL,
               false
               );
      }

      /// <summary>
      /// Creation of a subscribe cmd to be used for DOI
      /// </summary>
      /// <param name="listContextId">=> list context id</param>
      /// <param name="subscriptionProcessingEnabled">
      /// => flag indicating whether subscription rule processing is enabled
      /// </param>
      [ComVisible(true)]
      public SubscriptionCommand CreateSubscriptionCmd2(
         int listContextId,
         bool subscriptionProcessingEnabled) {
         // Builds the separate SubscriptionCommand with the SUBSCRIBE type and the caller's
         // processing flag.
         return
            new SubscriptionCmd(
               listContextId, 
               SubscriptionCmdType.SUBSCRIBE,
               subscriptionProcessingEnabled
               );
      }

      /// <summary>
      /// Creation of a unsubscribe cmd
      /// </summary>
      /// <param name="listContextId">=> list context id</param>
      /// <param name="unsubscriptionProcessingEnabled">
      /// => flag indicating whether unsubscription rule processing is enabled
      /// </param>
      [ComVisible(true)]
      public UnsubscriptionCommand CreateUnsubscriptionCmd2(
         int listContextId,
         bool unsubscriptionProcessingEnabled) {
         return
            new UnsubscriptionCmd(
               listContextId,
               UnsubscriptionCmdType.UNSUBSCRIBE,
               unsubscriptionProcessingEnabled
               );
      }

      /// <summary>
      /// Creation of a unsubscribe all cmd
      /// </summary>
      [ComVisible(true)]
      public UnsubscriptionCommand CreateUnsubscribeAllCmd2() {
         // As in CreateUnsubscribeAllCmd, context 1 and a false flag are fixed values, not taken
         // from the caller.
         return
            new UnsubscriptionCmd(
               1,
               UnsubscriptionCmdType.UNSUBSCRIBE_ALL,
               false
               );
      }

      /// <summary>
      /// Creation of a send last mailing cmd
      /// </summary>
      /// <param name="listContextId">=>list context id</param>
      [ComVisible(true)]
      public SendMailCommand CreateSendLastNewsletterCmd(int listContextId) {
         // Calls the one-argument constructor, which stores mailing id 0 with the LAST_MAILING
         // type.
         return new SendMailCmd(listContextId);
      }

      /// <summary>
      /// Creation of a send mail cmd
      /// </summary>
      /// <param name="listContextId">=> list context id</param>
      /// <param name="mailingId">=> mailing id</param>
      [ComVisible(true)]
      public SendMailCommand CreateSendMailCmd(int listContextId, int mailingId) {
         return new SendMailCmd(listContextId, mailingId);
      }
   }
}
