/*
 * Declares the public contract of a list and mailing API as COM-visible interfaces and
 * integer-backed enums, plus one class shaped for SOAP serialization; no method bodies appear,
 * only signatures and constant values. Entity interfaces (Action, Approver, BlacklistEntry,
 * Bounce, DesignCollection) extend BusinessObject, and each *Manager interface extends BOManager
 * and hands back BOResultSet collections of those entities. The DataAccess part follows a
 * different path: its readers return row-set cursors whose parameterless getters read the current
 * row. Several enums with the same name live in different namespaces and assign different numbers,
 * so values move between them by name, not by cast.
 */
namespace Com.Zaltetia.Xpro.Apiservice.List {
    using System.Xml.Serialization;
    using System;
    
    
    /// <summary>
    /// SoapTypeAttribute gives the XML type name and namespace used when this class is mapped
    /// through the SOAP-encoded XmlSerializer path, so renaming the C# class leaves the wire name
    /// unchanged while editing the attribute changes it.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ListDataHolder", "http://list.apiservice.xpro.zaltetia.com")]
    public class ListDataHolder {
        
        /// <summary>
        /// Public field, so the serializer reads and writes it directly; it carries the ListData
        /// payload.
        /// </summary>
        public ListData value;
        
        /// <summary>
        /// Sits beside value with nothing in the class linking the two, so a reader of a
        /// deserialized holder inspects both fields itself.
        /// </summary>
        public ExceptionDesc excDesc;
    }
}

namespace Com.Zaltetia.Xpro.Api {
    /// <summary>
    /// ComVisible(true) exposes the interface to COM clients; the same attribute is repeated on
    /// each member below. Every *Manager interface in this document (Action, Approver, Blacklist,
    /// Bounce, DesignCollection) extends this one, so all of them inherit Get, Remove and the
    /// parameterless SelectAll.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BOManager {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BusinessObject Get(int id);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Remove(int id);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAll();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BOResultSet {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BusinessObject Get(int index);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int Size();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Remove(IndexSelection selection);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void Close();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BusinessObject {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void CommitUpdate();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void Reload();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum Features : int {
        SUBSCRIPTION_FEATURE_ID = 10000,
        MAILING_FEATURE_ID = 10001,
        RESOURCE_FEATURE_ID = 10002,
        BLACKLIST_FEATURE_ID = 10003,
        FILTER_FEATURE_ID = 10004,
        REPORT_FEATURE_ID = 10005,
        ACTION_FEATURE_ID = 10006,
        TEXTMODULE_FEATURE_ID = 10007,
        TESTPROFILES_FEATURE_ID = 10008,
        TEMPLATE_FEATURE_ID = 10009,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum Order : int {
        ASC = 0,
        DESC = 1,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum RecipientState : int {
        UNKNOWN_OR_DELETED = 0,
        EXISTENT = 1,
        VERIFIED_SUBSCRIPTION = 1,
        VERIFIED_UNSUBSCRIPTION = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ServerTime {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetDatetime();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetGMTOffset();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetDSTOffset();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetTimezoneId();
    }
    
    /// <summary>
    /// Repeats the eight cursor members of DataAccess.DataRowSet instead of extending it, so an
    /// instance can't be passed where DataRowSet is expected. Its field getters take no row
    /// argument and therefore read whichever row the cursor is on; RecipientState here resolves to
    /// the enum in this same namespace.
    /// </summary>
    public interface SubscriptionLogEntryRowSet {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetLogMessage();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetListId();
        /// <summary>
        /// A parameterless GetType returning int hides object.GetType for code holding this
        /// interface type, so x.GetType() yields this int; cast to object first to get the
        /// System.Type.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetType();
        /// <summary>
        /// Overloaded with GetDatetime(Recipient.Attr) below; the parameterless form and the
        /// attribute-keyed form are chosen by argument count.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetDatetime();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetEmailAddress();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRecipientId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        RecipientState GetRecipientState();
        /// <summary>
        /// One getter per value type (TInteger, string, TDatetime, TDate, TTime, TDouble, TBoolean,
        /// object), all keyed by the same Recipient.Attr; GetObject returns object and needs a cast
        /// at the call site.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetInteger(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetString(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetDatetime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDate GetDate(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TTime GetTime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDouble GetDouble(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TBoolean GetBoolean(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        object GetObject(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void BeforeFirstRow();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void AfterLastRow();
        /// <summary>
        /// Row positions are plain ints, read back through GetRow; BeforeFirstRow and AfterLastRow
        /// move the cursor without taking a position.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void SetRow(int row);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRow();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Next();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Previous();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRowCount();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void Close();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface UserContext {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool HasUserRight(string userRight);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void Refresh();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        System.DateTime GetLastRefresh();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        User WhoAmI();
    }
}

namespace Com.Zaltetia.Xpro.Api.Action {
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.List;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface Action : BusinessObject {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetName();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void UpdateName(string name);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetListContextId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        EventType GetEventType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void UpdateEventType(EventType eventType);
        /// <summary>
        /// Returns the base Command type; reading fields such as GetCmdType needs a cast to
        /// SendMailCommand, SetValueCommand, SubUnsubscriptionCommand, SubscriptionCommand or
        /// UnsubscriptionCommand.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        Command[] GetCommands();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void UpdateCommands(Command[] cmds);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ActionAttribute : int {
        NAME = 0,
        EVENT_TYPE = 1,
        LIST_CONTEXT_ID = 2,
        COMMANDS = 3,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ActionManager : BOManager {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        Action CreateAction(ListContext listContext);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet Select(ListContext listContext);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        CommandFactory GetCommandFactory();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface CommandFactory {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        DeleteRecipientCommand CreateDeleteRecipientCmd();
        /// <summary>
        /// These three creators share the signature (int attributeId, string) and the
        /// SetValueCommand return type; the value is passed as a string in every case, including
        /// the relative one.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SetValueCommand CreateSetValueCmd(int attributeId, string expression);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SetValueCommand CreateSetAbsoluteValueCmd(int attributeId, string absoluteValue);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SetValueCommand CreateSetRelativeValueCmd(int attributeId, string relativeValue);
        /// <summary>
        /// The bool argument sits beside the IsProcessingEnabled getter that
        /// SubUnsubscriptionCommand declares.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubUnsubscriptionCommand CreateSubscriptionCmd(int listContextId, bool subscriptionProcessingEnabled);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubUnsubscriptionCommand CreateUnsubscriptionCmd(int listContextId, bool unsubscriptionProcessingEnabled);
        /// <summary>
        /// Takes no list context id, unlike the subscribe and unsubscribe creators above.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubUnsubscriptionCommand CreateUnsubscribeAllCmd();
        /// <summary>
        /// Same parameters as CreateSubscriptionCmd but returns SubscriptionCommand, so its
        /// GetCmdType gives SubscriptionCmdType.SUBSCRIBE (5) instead of
        /// SubUnsubscriptionCmdType.SUBSCRIBE (0).
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubscriptionCommand CreateSubscriptionCmd2(int listContextId, bool subscriptionProcessingEnabled);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        UnsubscriptionCommand CreateUnsubscriptionCmd2(int listContextId, bool unsubscriptionProcessingEnabled);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        UnsubscriptionCommand CreateUnsubscribeAllCmd2();
        /// <summary>
        /// Takes only the list context; CreateSendMailCmd below adds a mailingId. Both return
        /// SendMailCommand, whose enum has SPECIFIC_MAILING and LAST_MAILING.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SendMailCommand CreateSendLastNewsletterCmd(int listContextId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SendMailCommand CreateSendMailCmd(int listContextId, int mailingId);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum EventType : int {
        CLICK = 1,
        NEWSLETTER_SENT = 10,
        SINGLE_MAIL_SENT = 11,
        HARD_BOUNCE = 20,
        SOFT_BOUNCE = 21,
        UNKNOWN_BOUNCE = 22,
        AUTO_RESPONDER_BOUNCE = 23,
        AUTO_RESPONDER_REPLY = 30,
        FLAME_REPLY = 31,
        UNKNOWN_REPLY = 32,
        SUBSCRIBE = 40,
        UNSUBSCRIBE = 41,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SendMailCmdType : int {
        SPECIFIC_MAILING = 0,
        LAST_MAILING = 1,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface SendMailCommand : Command {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SendMailCmdType GetCmdType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetListContextId();
        /// <summary>
        /// Returns TInteger rather than int.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetMailingId();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SetValueCmdType : int {
        ABSOLUTE = 0,
        RELATIVE = 1,
        FREE_EXPRESSION = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface SetValueCommand : Command {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetAttributeId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SetValueCmdType GetCmdType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetExpression();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SubUnsubscriptionCmdType : int {
        SUBSCRIBE = 0,
        UNSUBSCRIBE = 1,
        UNSUBSCRIBE_ALL = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface SubUnsubscriptionCommand : Command {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetListContextId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubUnsubscriptionCmdType GetCmdType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool IsProcessingEnabled();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum SubscriptionCmdType : int {
        SUBSCRIBE = 5,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface SubscriptionCommand : Command {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetListContextId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        SubscriptionCmdType GetCmdType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool IsProcessingEnabled();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum UnsubscriptionCmdType : int {
        UNSUBSCRIBE = 6,
        UNSUBSCRIBE_ALL = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface UnsubscriptionCommand : Command {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetListContextId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        UnsubscriptionCmdType GetCmdType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool IsProcessingEnabled();
    }
}

namespace Com.Zaltetia.Xpro.Api.Approval {
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.List;
    
    
    /// <summary>
    /// Extends BusinessObject with getter and void setter pairs for name, email, comment and lists,
    /// the lists being an int array.
    /// </summary>
    public interface Approver : BusinessObject {
        
        string GetName();
        
        void UpdateName(string name);
        
        string GetEmail();
        
        void UpdateEmail(string email);
        
        string GetComment();
        
        void UpdateComment(string comment);
        
        int[] GetLists();
        
        void UpdateLists(int[] lists);
    }
    
    /// <summary>
    /// CreateApprover takes no arguments, whereas ActionManager.CreateAction takes a ListContext;
    /// Select filters by ListContext in both.
    /// </summary>
    public interface ApproverManager : BOManager {
        
        BOResultSet Select(ListContext listContext);
        
        Approver CreateApprover();
    }
}

namespace Com.Zaltetia.Xpro.Api.Blacklist {
    using Com.Zaltetia.Xpro.Api;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BlacklistEntry : BusinessObject {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetPattern();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void UpdatePattern(string pattern);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetDescription();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void UpdateDescription(string description);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetHitCount();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum BlacklistEntryAttribute : int {
        ATTRIBUTE_PATTERN = 0,
        ATTRIBUTE_DESCRIPTION = 1,
        ATTRIBUTE_HIT_COUNT = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BlacklistManager : BOManager {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BlacklistEntry CreateBlacklistEntry();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BlacklistEntry FindByPattern(string pattern);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAll(BlacklistEntryAttribute orderAttribute, Order orderType);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAfter(TDatetime searchDate);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBefore(TDatetime searchDate);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate);
    }
}

namespace Com.Zaltetia.Xpro.Api.Bounce {
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Recipient;
    using System.Collections.Generic;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface Bounce : BusinessObject {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetCategory();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetReceptionDate();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetSender();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetSubject();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetTextContent();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRecipientId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetListId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetMailingId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetHeaders();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        System.IO.Stream GetMIMEMessageAsStream();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetMatchedEmailAddress();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetInteger(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetString(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetDatetime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDate GetDate(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TTime GetTime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDouble GetDouble(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TBoolean GetBoolean(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        object GetObject(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        RecipientState GetRecipientState();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum BounceCategory : int {
        CATEGORY_HARD_BOUNCE = 0,
        CATEGORY_SOFT_BOUNCE = 1,
        CATEGORY_UNKNOWN_BOUNCE = 2,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface BounceManager : BOManager {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBefore(TDatetime searchDate);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAfter(TDatetime searchDate);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectByMailingId(int mailingId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectByListId(int listId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBefore(TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAfter(TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectByMailingId(int mailingId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectByListId(int listId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet SelectAll(RecipientContext rc, Attr[] attrs);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum RecipientState : int {
        UNKNOWN = 0,
        EXISTANT = 1,
        DELETED = 2,
    }
}

namespace Com.Zaltetia.Xpro.Api.DataAccess {
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Recipient;
    using System;
    using System.Collections.Generic;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ClickData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByMailing(int mailingId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByMailingBefore(int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByMailingAfter(int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByMailingBetween(int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByLink(int linkId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByLinkBefore(int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByLinkAfter(int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByLinkBetween(int linkId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipient(int recipientId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientBefore(int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientAfter(int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientBetween(int recipientId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientAndMailing(int recipientId, int mailingId, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientAndMailingBefore(int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientAndMailingAfter(int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickDataRowSet SelectByRecipientAndMailingBetween(int recipientId, int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ClickDataRowSet : DataRowSet {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetClickId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        System.DateTime GetClickTimestamp();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetRemoteHost();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetUserAgent();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetLinkId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRecipientId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        RecipientState GetRecipientState();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TInteger GetInteger(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetString(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetDatetime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDate GetDate(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TTime GetTime(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDouble GetDouble(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TBoolean GetBoolean(Recipient.Attr attr);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        object GetObject(Recipient.Attr attr);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface DataAccess {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkData GetLinkData();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkData getLinkDataWithNewLinkType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        ClickData GetClickData();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface DataRowSet {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void BeforeFirstRow();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void AfterLastRow();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void SetRow(int row);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRow();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Next();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        bool Previous();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetRowCount();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        void Close();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface LinkData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkDataRowSet SelectByMailing(int mailingId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkDataRowSet SelectByLink(int linkId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkDataRowSet SelectByRecipient(int recipientId);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkDataRowSet SelectByLinkName(string linkName);
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface LinkDataRowSet : DataRowSet {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetLinkId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetLinkName();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetLinkUrl();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        LinkType GetLinkType();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetActionId();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        int GetMailingId();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum LinkType : int {
        REDIRECT = 0,
        UNSUBSCRIBE = 1,
        COUNT = 2,
        UNIQUE_COUNT = 3,
        VERIFY_SUBSCRIPTION = 5,
        VERIFY_UNSUBSCRIPTION = 6,
        OPENING_COUNT = 7,
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum RecipientState : int {
        UNKNOWN = 0,
        EXISTENT = 1,
        DELETED = 2,
    }
}

namespace Com.Zaltetia.Xpro.Api.DesignTemplate {
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.List;
    
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface DesignCollection : BusinessObject {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetName();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetVendor();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetVendorURL();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        string GetVersion();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        TDatetime GetLastModificationDate();
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        Template[] GetTemplates();
    }
    
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface DesignCollectionManager : BOManager {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        DesignCollection ImportDesignCollection(System.IO.Stream itcFile, ListContext cxt);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        BOResultSet Select(ListContext listContext);
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        System.IO.Stream CreatePreviewImageStream(Style style);
    }
}
