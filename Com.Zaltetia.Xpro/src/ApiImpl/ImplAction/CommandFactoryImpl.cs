/*
 * Builds the action command objects. Each method chooses the concrete command class and its type
 * value and passes the caller's arguments through. The methods ending in 2 create the separate
 * subscribe and unsubscribe classes, while the others use the combined class, whose direction is
 * stored as its type.
 */
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api.Action;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplAction
{
	internal class CommandFactoryImpl : CommandFactory
	{
		public DeleteRecipientCommand CreateDeleteRecipientCmd()
		{
			return new DeleteRecipientCmd();
		}


		public SetValueCommand CreateSetValueCmd(int attributeId, string expression)
		{
			// The three set-value methods differ only in the SetValueCmdType stored with the
			// value.
			return new SetValueCmd(attributeId, SetValueCmdType.FREE_EXPRESSION, expression);
		}


		public SetValueCommand CreateSetAbsoluteValueCmd(int attributeId, string absoluteValue)
		{
			return new SetValueCmd(attributeId, SetValueCmdType.ABSOLUTE, absoluteValue);
		}


		public SetValueCommand CreateSetRelativeValueCmd(int attributeId, string relativeValue)
		{
			return new SetValueCmd(attributeId, SetValueCmdType.RELATIVE, relativeValue);
		}


		[ComVisible(true)]
		public SubUnsubscriptionCommand CreateSubscriptionCmd(int listContextId, bool subscriptionProcessingEnabled)
		{
			return new SubUnsubscriptionCmd(listContextId, SubUnsubscriptionCmdType.SUBSCRIBE, subscriptionProcessingEnabled);
		}


		public SubUnsubscriptionCommand CreateUnsubscriptionCmd(int listContextId, bool unsubscriptionProcessingEnabled)
		{
			return new SubUnsubscriptionCmd(listContextId, SubUnsubscriptionCmdType.UNSUBSCRIBE, unsubscriptionProcessingEnabled);
		}


		public SubUnsubscriptionCommand CreateUnsubscribeAllCmd()
		{
			// The caller supplies no arguments here: list context id 1 and processing off are
			// fixed.
			return new SubUnsubscriptionCmd(1, SubUnsubscriptionCmdType.UNSUBSCRIBE_ALL, false);
		}


		[ComVisible(true)]
		public SubscriptionCommand CreateSubscriptionCmd2(int listContextId, bool subscriptionProcessingEnabled)
		{
			return new SubscriptionCmd(listContextId, SubscriptionCmdType.SUBSCRIBE, subscriptionProcessingEnabled);
		}


		public UnsubscriptionCommand CreateUnsubscriptionCmd2(int listContextId, bool unsubscriptionProcessingEnabled)
		{
			return new UnsubscriptionCmd(listContextId, UnsubscriptionCmdType.UNSUBSCRIBE, unsubscriptionProcessingEnabled);
		}


		public UnsubscriptionCommand CreateUnsubscribeAllCmd2()
		{
			// As with CreateUnsubscribeAllCmd, the list context id 1 and processing off are fixed
			// rather than taken from the caller.
			return new UnsubscriptionCmd(1, UnsubscriptionCmdType.UNSUBSCRIBE_ALL, false);
		}


		public SendMailCommand CreateSendLastNewsletterCmd(int listContextId)
		{
			return new SendMailCmd(listContextId);
		}


		public SendMailCommand CreateSendMailCmd(int listContextId, int mailingId)
		{
			return new SendMailCmd(listContextId, mailingId);
		}
	}
}
