/*
 * Implements the subscription manager on top of the CoreService SOAP proxy, which it takes from
 * the session context. Subscribe and unsubscribe calls send the session id, the list id and the
 * email address. The fuller subscribe overload also packs a Hashtable of attributes into a TMap
 * made of typed key and value arrays. Each subscribe and unsubscribe call checks the reply's error
 * description, and a set one becomes a FeatureNotAvailableException. SOAP faults go to the session
 * context's notify. The eight log queries all funnel into one helper, which maps optional list,
 * start and end filters and attribute ids onto a single service call and wraps the reply in a row
 * set.
 */
using System;
using Com.Zaltetia.Xpro.Apiservice;
using System.Collections;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Subscription;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
/// <summary>
/// Sends subscribe and unsubscribe requests and reads subscription logs through the CoreService
/// SOAP proxy.
/// </summary>
internal class SubscriptionManagerImpl : SubscriptionManager
{    
    #region fields

    /// <summary>
    /// Resolved once in the constructor and shared by every call, so all requests from one instance
    /// go through the same proxy.
    /// </summary>
    protected readonly CoreServiceSoap service;
    /// <summary>
    /// Supplies the session id or call context for each request and receives SOAP faults through
    /// notify.
    /// </summary>
    protected readonly SessionContext sc;

    #endregion

    #region initialization

	public SubscriptionManagerImpl(SessionContext sc) 
	{
		this.sc = sc;
		// The cast fails at construction with an InvalidCastException if the service registered
		// under this name is not a CoreServiceSoap.
		service = (CoreServiceSoap)sc.getService("CoreService");
	}
	
	#endregion
	
	#region methods defined in SubscriptionManager

    /// <summary>
    /// Full subscribe: the attributes are sorted by runtime type into parallel key and value lists,
    /// which are then copied into the TMap. For example, {"city": "Paris", "age": 42, "vip": true}
    /// yields strKeys ["city"], intKeys ["age"] and boolKeys ["vip"], and leaves the other four
    /// pairs null.
    /// </summary>
    [ComVisibleAttribute(true)]
    public ProcessResult ProcessSubscription(string sourceIdentifier, string remoteAddress, StandardListContext listContext, string emailAddress, Hashtable attrKeyValuePairs)
    {
                
        // The TMap is sent even when no attributes are given; its typed key and value arrays then
        // stay unset.
        TMap tmapobj = new TMap();
        // A null or empty Hashtable skips all sorting and sends the bare TMap.
        if (attrKeyValuePairs != null && attrKeyValuePairs.Count > 0) {
            // Fill the attribute values
            ArrayList arlStrKeys = new ArrayList();
            ArrayList arlStrValues = new ArrayList();
            ArrayList arlBoolKeys = new ArrayList();
            ArrayList arlBoolValues = new ArrayList();
            ArrayList arlIntKeys = new ArrayList();
            ArrayList arlIntValues = new ArrayList();
            ArrayList arlDoubleKeys = new ArrayList();
            ArrayList arlDoubleValues = new ArrayList();
            ArrayList arlDatetimeKeys = new ArrayList();
            ArrayList arlDatetimeValues = new ArrayList();
            ArrayList arlDateKeys = new ArrayList();
            ArrayList arlDateValues = new ArrayList();
            ArrayList arlTimeKeys = new ArrayList();
            ArrayList arlTimeValues = new ArrayList();
                
            // The branch order matters: the T-wrapper types are tested before the plain CLR types
            // they wrap. A null value is filed under the string group with a null entry. Values of
            // any other type are dropped without an error.
            foreach (DictionaryEntry de in attrKeyValuePairs) {
                if (de.Value == null) {
                    arlStrKeys.Add(de.Key);
                    arlStrValues.Add(null);
                }
                else if (de.Value is String) {
                    arlStrKeys.Add(de.Key);
                    arlStrValues.Add(new TString((string)de.Value));
                }
                else if (de.Value is TBoolean) {
                    arlBoolKeys.Add(de.Key);
                    arlBoolValues.Add(de.Value);
                }
                else if (de.Value is TInteger) {
                    arlIntKeys.Add(de.Key);
                    arlIntValues.Add(de.Value);
                }
                else if (de.Value is TDouble) {
                    arlDoubleKeys.Add(de.Key);
                    arlDoubleValues.Add(de.Value);
                }
                else if (de.Value is TDatetime) {
                    arlDatetimeKeys.Add(de.Key);
                    arlDatetimeValues.Add(de.Value);
                }
                else if (de.Value is TDate) {
                    arlDateKeys.Add(de.Key);
                    arlDateValues.Add(de.Value);
                }
                else if (de.Value is TTime) {
                    arlTimeKeys.Add(de.Key);
                    arlTimeValues.Add(de.Value);
                }
                else if (de.Value is Boolean) {
                    arlBoolKeys.Add(de.Key);
                    arlBoolValues.Add(new TBoolean((bool)de.Value));
                }
                else if (de.Value is Int32) {
                    arlIntKeys.Add(de.Key);
                    arlIntValues.Add(new TInteger((int)de.Value));
                }
                else if (de.Value is Double) {
                    arlDoubleKeys.Add(de.Key);
                    arlDoubleValues.Add(new TDouble((double)de.Value));
                }
                else if (de.Value is DateTime) {
                    arlDatetimeKeys.Add(de.Key);
                    arlDatetimeValues.Add(new TDatetime((DateTime)de.Value));
                }
            }
            
            // Each key array and its value array are filled in the same loop and share indexes, so
            // keys[i] belongs with values[i]. An empty group leaves both arrays null rather than
            // zero-length.
            if (arlStrKeys.Count > 0) {
			    // ToArray with typeof(string) needs every key in the group to be a string; any
			    // other key type throws an InvalidCastException here, outside the try block.
			    tmapobj.strKeys = (string[])arlStrKeys.ToArray(typeof(string));
			    // Null entries from the null-value branch stay null inside the TString array.
			    tmapobj.strValues = (TString[])arlStrValues.ToArray(typeof(TString));               
			}
			if (arlBoolKeys.Count > 0) {
			    tmapobj.boolKeys = (string[])arlBoolKeys.ToArray(typeof(string));
			    tmapobj.boolValues = (TBoolean[])arlBoolValues.ToArray(typeof(TBoolean));               
			}
			if (arlIntKeys.Count > 0) {
			    tmapobj.intKeys = (string[])arlIntKeys.ToArray(typeof(string));
			    tmapobj.intValues = (TInteger[])arlIntValues.ToArray(typeof(TInteger));               
			}
			if (arlDoubleKeys.Count > 0) {
			    tmapobj.doubleKeys = (string[])arlDoubleKeys.ToArray(typeof(string));
			    tmapobj.doubleValues = (TDouble[])arlDoubleValues.ToArray(typeof(TDouble));               
			}
			if (arlDatetimeKeys.Count > 0) {
			    tmapobj.datetimeKeys = (string[])arlDatetimeKeys.ToArray(typeof(string));
			    tmapobj.datetimeValues = (TDatetime[])arlDatetimeValues.ToArray(typeof(TDatetime));               
			}
			if (arlDateKeys.Count > 0) {
			    tmapobj.dateKeys = (string[])arlDateKeys.ToArray(typeof(string));
			    tmapobj.dateValues = (TDate[])arlDateValues.ToArray(typeof(TDate));               
			}
			if (arlTimeKeys.Count > 0) {
			    tmapobj.timeKeys = (string[])arlTimeKeys.ToArray(typeof(string));
			    tmapobj.timeValues = (TTime[])arlTimeValues.ToArray(typeof(TTime));               
			}
		}
        // FeatureNotAvailableException is not a SoapException, so it passes straight through the
        // catch below to the caller.
        try {
            // The second argument, true, marks this as a subscription; the unsubscribe path passes
            // false.
            IntHolder res = service.processSubUnsubscription(sc.GetSessionId(),
                                    true,
                                    sourceIdentifier,
                                    remoteAddress, listContext.GetId(), emailAddress, 
                                    tmapobj);

            // Any error description in the reply is reported as the subscription feature being
            // unavailable, whatever the actual message.
            if (res.excDesc != null) {
				throw new FeatureNotAvailableException("" + Com.Zaltetia.Xpro.Api.Features.SUBSCRIPTION_FEATURE_ID);
			}            
			// Casting the integer to the enum does not check it; a number with no matching
			// ProcessResult member is returned as is.
			return (ProcessResult)res.value;
		}
        catch(SoapException ex) {
			// notify throws for every fault, so PROCESS_ACTIVATION_SUCCESSFULLY is never returned
			// after a SOAP fault.
			sc.notify(ex);
			return ProcessResult.PROCESS_ACTIVATION_SUCCESSFULLY;
        }
    }
    /// <summary>
    /// Convenience overload that forwards to the mailing-aware version below.
    /// </summary>
    [ComVisibleAttribute(true)]
    public ProcessResult ProcessUnsubscription(string sourceIdentifier, string remoteAddress, StandardListContext listContext, string emailAddress)
    {
        // A mailing id of 0 means the unsubscription is not tied to a mailing.
        return ProcessUnsubscription(sourceIdentifier, remoteAddress, listContext, emailAddress, 0);
    }
    /// <summary>
    /// Uses the second service operation, which carries the mailing id. Null is passed for the
    /// TMap, so no attributes go with an unsubscription.
    /// </summary>
    [ComVisibleAttribute(true)]
    public ProcessResult ProcessUnsubscription(string sourceIdentifier, string remoteAddress, StandardListContext listContext, string emailAddress, int mailingId)
    {
        try {
            IntHolder res = service.processSubUnsubscription2(sc.GetSessionId(), 
                                    false,
                                    sourceIdentifier,
                                    remoteAddress,
                                    listContext.GetId(), emailAddress, null, mailingId);
            if (res.excDesc != null) {
				throw new FeatureNotAvailableException("" + Com.Zaltetia.Xpro.Api.Features.SUBSCRIPTION_FEATURE_ID);
			}            
			return (ProcessResult)res.value;
		}
        catch(SoapException ex) {
			sc.notify(ex);
			// Rethrows the original SoapException with its stack trace if notify returns instead
			// of throwing.
			throw;
        }
    }
    /// <summary>
    /// Short subscribe form: only the session id, list id and email address are sent, with no
    /// source identifier, remote address or attributes.
    /// </summary>
    [ComVisibleAttribute(true)]
    public ProcessResult ProcessSubscription( StandardListContext listContext, string emailAddress)
    {
        try {
            IntHolder res = service.processSubscription(sc.GetSessionId(), listContext.GetId(), emailAddress);
            if (res.excDesc != null) {
				throw new FeatureNotAvailableException("" + Com.Zaltetia.Xpro.Api.Features.SUBSCRIPTION_FEATURE_ID);
			}            
			return (ProcessResult)res.value;
		}
        catch(SoapException ex) {
			sc.notify(ex);
			return ProcessResult.PROCESS_ACTIVATION_SUCCESSFULLY;
        }
    }
    /// <summary>
    /// Short unsubscribe form, mirroring the short subscribe form, but calling
    /// processUnsubscription.
    /// </summary>
    [ComVisibleAttribute(true)]
    public ProcessResult ProcessUnsubscription( StandardListContext listContext, string emailAddress)
    {
        try {
            IntHolder res = service.processUnsubscription(sc.GetSessionId(), listContext.GetId(), emailAddress);
            if (res.excDesc != null) {
				throw new FeatureNotAvailableException("" + Com.Zaltetia.Xpro.Api.Features.SUBSCRIPTION_FEATURE_ID);
			}            
			return (ProcessResult)res.value;
		}
        catch(SoapException ex) {
			sc.notify(ex);
			return ProcessResult.PROCESS_ACTIVATION_SUCCESSFULLY;
        }
    }
    /// <summary>
    /// No list and no time bounds, so only the recipient context and attributes narrow the query.
    /// </summary>
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetAllLogEntries(RecipientContext rc, Attr[] attrs)
    {
        return getEntries(null, null, null, rc, attrs);
    }
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesForList(ListContext lc, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(lc, null, null, rc, attrs);
    }
    /// <summary>
    /// A "before" bound is passed as the end argument and an "after" bound as the start argument;
    /// the other bound stays null, leaving that side open.
    /// </summary>
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesBeforeAndList(ListContext lc, TDatetime before, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(lc, null, before, rc, attrs);
    }
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesAfterAndList(ListContext lc, TDatetime after, RecipientContext rc, Attr[] attrs)
    {
        // The after value goes into the start slot, with end left null.
        return getEntries(lc, after, null, rc, attrs);
    }
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesBetweenAndList(ListContext lc, TDatetime start, TDatetime end, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(lc, start, end, rc, attrs);
    }
    /// <summary>
    /// The list slot stays null, which the helper turns into list id 0.
    /// </summary>
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesBefore(TDatetime before, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(null, null, before, rc, attrs);
    }
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesAfter(TDatetime after, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(null, after, null, rc, attrs);
    }
    [ComVisibleAttribute(true)]
    public SubscriptionLogEntryRowSet GetLogEntriesBetween(TDatetime start, TDatetime end, RecipientContext rc, Attr[] attrs)
    {
        return getEntries(null, start, end, rc, attrs);
    }        
    #endregion

    #region private helper
    /// <summary>
    /// A null list context becomes list id 0, and null start or end bounds are passed through
    /// unchanged. The recipient context must also be a RemoteObject, because its remote reference
    /// id is read through a cast.
    /// </summary>
    private SubscriptionLogEntryRowSet getEntries(ListContext lc, TDatetime start, TDatetime end, RecipientContext rc, Attr[] attrs)
    {
        try 
		{
		    // Conversion runs inside the try, but a null element in attrs throws a
		    // NullReferenceException, which this catch does not handle.
		    int[] attrIds = convertAttributesToIds(attrs);
		    int listId;
		    if (lc != null) {
				listId = lc.GetId();
		    }
		    else {
				listId = 0;
		    }
			SubscriptionEntryRowSetData res = 
				service.selectSubscriptionLogEntries(sc.createCxt(), listId, start, end, ((RemoteObject)(object)rc)._remoteRef().refId(), attrIds);
			// The row set keeps the session context, recipient context and requested attributes
			// along with the raw reply.
			return new SubscriptionLogEntryRowSetImpl(sc, rc, attrs, res);
		}
		catch(SoapException ex) {
			sc.notify(ex);			
			// Callers get null here only if notify returns without throwing.
			return null;
		}
	}
	
	private int[]  convertAttributesToIds(Attr[] attrs)
	{
        // Null attributes become an empty id array rather than null, and the id order follows the
        // attrs order.
        if (attrs == null) {
	        return new int[0];
        }
        // One id per attribute at the same index, so three attributes give a three-element array.
        int[] elementAttrIds = new int[attrs.Length];
        for (int i = 0; i < attrs.Length; i++)
        {
	        elementAttrIds[i] = attrs[i].GetId();
        }
        return elementAttrIds;			
	}
    #endregion
}
}
