/*
 * Declares the COM-visible subscription contract. ProcessSubscription and ProcessUnsubscription
 * act on an email address within a StandardListContext and report a ProcessResult. The longer
 * overloads also carry a source identifier and remote address; subscription takes a Hashtable of
 * attribute values, and one unsubscription overload takes a mailing id. The GetLogEntries methods
 * return a SubscriptionLogEntryRowSet for a RecipientContext and an array of Attr. They are
 * optionally narrowed by list and by a TDatetime bound before, after or between two values.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Subscription
{
    [ComVisible(true)]
    public enum ProcessResult
    {
        [ComVisible(true)]
        PROCESS_ACTIVATION_SUCCESSFULLY = 3000,
        [ComVisible(true)]
        PROCESS_ACTIVATION_FAILED_ADDRESS_ILLEGAL = 3002
    }

    [ComVisible(true)]
    public interface SubscriptionManager
    {
        [ComVisible(true)]
        ProcessResult ProcessSubscription(string sourceIdentifier, string remoteAddress, Com.Zaltetia.Xpro.Api.List.StandardListContext listContext, string emailAddress, System.Collections.Hashtable attrKeyValuePairs);
        [ComVisible(true)]
        ProcessResult ProcessUnsubscription(string sourceIdentifier, string remoteAddress, Com.Zaltetia.Xpro.Api.List.StandardListContext listContext, string emailAddress, int mailingId);
        [ComVisible(true)]
        ProcessResult ProcessUnsubscription(string sourceIdentifier, string remoteAddress, Com.Zaltetia.Xpro.Api.List.StandardListContext listContext, string emailAddress);
        [ComVisible(true)]
        ProcessResult ProcessSubscription(Com.Zaltetia.Xpro.Api.List.StandardListContext listContext, string emailAddress);
        [ComVisible(true)]
        ProcessResult ProcessUnsubscription(Com.Zaltetia.Xpro.Api.List.StandardListContext listContext, string emailAddress);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetAllLogEntries(Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesForList(Com.Zaltetia.Xpro.Api.List.ListContext lc, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        /// <summary>
        /// Each method ending in AndList takes the ListContext as its first argument, ahead of the
        /// same time bounds, RecipientContext and Attr array as its list-free counterpart further
        /// down.
        /// </summary>
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesBeforeAndList(Com.Zaltetia.Xpro.Api.List.ListContext lc, TDatetime before, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesAfterAndList(Com.Zaltetia.Xpro.Api.List.ListContext lc, TDatetime after, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesBetweenAndList(Com.Zaltetia.Xpro.Api.List.ListContext lc, TDatetime start, TDatetime end, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesBefore(TDatetime before, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesAfter(TDatetime after, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
        [ComVisible(true)]
        SubscriptionLogEntryRowSet GetLogEntriesBetween(TDatetime start, TDatetime end, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs);
    }
}
