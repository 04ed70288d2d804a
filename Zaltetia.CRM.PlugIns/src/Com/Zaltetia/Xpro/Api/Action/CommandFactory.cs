using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Creates command objects used to construct actions.
    /// </summary>
    [ComVisible(true)]
    public interface CommandFactory
    {
        /// <summary>
        /// Creates a command used to delete the recipient from the recipient list.
        /// </summary>
        /// <returns>A delete recipient command.</returns>
        [ComVisible(true)]
        DeleteRecipientCommand CreateDeleteRecipientCmd();

        /// <summary>
        /// Creates a command used to set the value of the given attributeId.
        /// </summary>
        /// <param name="attributeId">The attributeId that is the target of the command.</param>
        /// <param name="expression">An expression which is evaluated and inserted as the value of the attributeId.</param>
        /// <returns>A set value command.</returns>
        /// <remarks>
        /// The expression should be taken from Recipient.Attr interface.
        /// </remarks>
        [ComVisible(true)]
        SetValueCommand CreateSetValueCmd(int attributeId, string expression);

        /// <summary>
        /// Creates a command used to set an absolute value given by the passed string.
        /// </summary>
        /// <param name="attributeId">The attributeId that is the target of the command.</param>
        /// <param name="absoluteValue">An absolute value that is inserted as the value of the attributeId.
        /// must not be null or empty</param>
        /// <returns>A set value command.</returns>
        [ComVisible(true)]
        SetValueCommand CreateSetAbsoluteValueCmd(int attributeId, string absoluteValue);

        /// <summary>
        /// Creates a command used to set a relative value given by the passed string.
        /// </summary>
        /// <param name="attributeId">The attributeId that is the target of the command.</param>
        /// <param name="relativeValue">A relative value that is inserted as the value of the attributeId.
        /// must not be null or empty</param>
        /// <returns>A set value command.</returns>
        [ComVisible(true)]
        SetValueCommand CreateSetRelativeValueCmd(int attributeId, string relativeValue);

        /// <summary>
        /// Creates a command used to set the subscription with prcessing option defined
        /// by the passed boolean.
        /// </summary>
        /// <param name="listContextId">The list that the recipient is to be subscribed to.</param>
        /// <param name="subscriptionProcessingEnabled">
        /// if true subscription processing is enabled and
        /// the recipient's confirmed_optin attribute is updated, e.g. when passing true
        /// and a single opt-in list is given the recipient is immediatlely subscribed,
        /// whereas with false the recipient is added to pending, afterwards.
        /// </param>
        /// <returns>A subscription command.</returns>
        [ComVisible(true)]
        SubUnsubscriptionCommand CreateSubscriptionCmd(int listContextId, bool subscriptionProcessingEnabled);

        /// <summary>
        /// Creates a command used to set the unsubscription with processing option defined by the passed boolean.
        /// </summary>
        /// <param name="listContextId">The list that the recipient is to be unsubscribed from.</param>
        /// <param name="unsubscriptionProcessingEnabled">
        /// if true unsubscription processing is enabled and
        /// the recipient's confirmed_optout attribute is updated, for instance, when passing true
        /// and a single opt-out list is given the recipient is immediatlely unsubscribed,
        /// whereas with false the recipient is added to pending, afterwards.
        /// </param>
        /// <returns>An unsubscription command.</returns>
        [ComVisible(true)]
        SubUnsubscriptionCommand CreateUnsubscriptionCmd(int listContextId, bool unsubscriptionProcessingEnabled);

        /// <summary>
        /// Creates a command used to unsubscribe all.
        /// </summary>
        /// <returns>An unsubscribe all command.</returns>
        [ComVisible(true)]
        SubUnsubscriptionCommand CreateUnsubscribeAllCmd();

        /// <summary>
        /// Creates a command used to set the subscription deprecated with prcessing option defined
        /// by the passed boolean.
        /// </summary>
        /// <param name="listContextId">The list that the recipient is to be subscribed to.</param>
        /// <param name="subscriptionProcessingEnabled">
        /// if true subscription processing is enabled and
        /// the recipient's confirmed_optin attribute is updated, e.g. when passing true
        /// and a single opt-in list is given the recipient is immediatlely subscribed,
        /// whereas with false the recipient is added to pending, afterwards.
        /// </param>
        /// <returns>A subscription command.</returns>
        [ComVisible(true)]
        SubscriptionCommand CreateSubscriptionCmd2(int listContextId, bool subscriptionProcessingEnabled);

        /// <summary>
        /// Creates a command used to set the unsubscription with processing option defined by the passed boolean.
        /// </summary>
        /// <param name="listContextId">The list that the recipient is to be unsubscribed from.</param>
        /// <param name="unsubscriptionProcessingEnabled">
        /// if true unsubscription processing is enabled and
        /// the recipient's confirmed_optout attribute is updated, for instance, when passing true
        /// and a single opt-out list is given the recipient is immediatlely unsubscribed,
        /// whereas with false the recipient is added to pending, afterwards.
        /// </param>
        /// <returns>An unsubscription command.</returns>
        [ComVisible(true)]
        UnsubscriptionCommand CreateUnsubscriptionCmd2(int listContextId, bool unsubscriptionProcessingEnabled);

        /// <summary>
        /// Creates a command used to unsubscribe all.
        /// </summary>
        /// <returns>An unsubscribe all command.</returns>
        [ComVisible(true)]
        UnsubscriptionCommand CreateUnsubscribeAllCmd2();

        /// <summary>
        /// Creates a command used to send the last newsletter sent to the given list.
        /// </summary>
        /// <param name="listContextId">The list to take the last newsletter sent from.</param>
        /// <returns>A send mail command parameterized with the last newsletter sent to the given list.</returns>
        [ComVisible(true)]
        SendMailCommand CreateSendLastNewsletterCmd(int listContextId);

        /// <summary>
        /// Creates a command used to send the given mailing to the given list.
        /// </summary>
        /// <param name="listContextId">The list to send the mailing to.</param>
        /// <param name="mailingId">The id of the mailing to send.</param>
        /// <returns>A send mail command parameterized with the given mailing to the given list.</returns>
        [ComVisible(true)]
        SendMailCommand CreateSendMailCmd(int listContextId, int mailingId);
    }
}
