using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
namespace Com.Zaltetia.Xpro.Api.Mailing
{
	/// <summary>
	/// Mailing is exposed to COM clients, so reordering, renaming or removing members changes what
	/// those clients bind to.
	/// </summary>
	[ComVisible(true)]public interface Mailing:BusinessObject
	{
		/// <summary> Allows to send mailing to a testaccount.
		/// </summary>
		/// <param name="testAddress">testAddress email of testaccount.
		/// </param>
		/// <param name="recipientId">The recipient id to be used.
		/// </param>
		[ComVisible(true)]void  SendTestMail(System.String testAddress, int recipientId);
		
		/// <summary> Allows to send mailing to a testaccount.
		/// </summary>
		/// <param name="testAddress">testAddress email of testaccount.
		/// </param>
		/// <param name="testprofileId">The testprofile id to be used.
		/// </param>
		[ComVisible(true)]void  SendTestMailWithTestprofile(System.String testAddress, int testprofileId);
		
		[ComVisible(true)]void  SendSingleMail(int recipientId);
		
		[ComVisible(true)]void  StartSending();
		
		[ComVisible(true)]void  StopSending();
		
		/// <summary> Approve your mailing.
		/// It is not possible to stop an approval process with that method.
		/// </summary>
		[ComVisible(true)]void  Approve();
		
		/// <summary> Allows to request an approval from an user. Parameters are hardcoded:<br />
		/// escalation date = null<br />deadline = null<br />Recipient ids = ['1']<br />
		/// test recipient = no<br />locale = default of the mailing<br />
		/// <p />
		/// don't use this method since it may be deprecated in future releases.
		/// </summary>
		[ComVisible(true)]void  RequestApproval();
		
		[ComVisible(true)]void  RevokeApproval();
		
		/// <summary>
		/// Overload of the parameterless Approve, named explicitly for a given approver with a
		/// comment.
		/// </summary>
		[ComVisible(true)]void  Approve(int approverId, System.String comment);
		
		[ComVisible(true)]void  DenyApprove(int approverId, System.String comment);
		
		/// <summary>
		/// Several approver ids and recipient ids are passed as arrays, unlike the single-recipient
		/// test send methods above.
		/// </summary>
		[ComVisible(true)]void  RequestEscalationApproval(TDatetime escalationDate, TDatetime deadline, int[] approverIds, int[] recipientId, bool isTestRecipient, System.String locale);
		
	/// <summary>
	/// Same shape as RequestEscalationApproval but takes no escalation date, only a deadline.
	/// </summary>
	[ComVisible(true)]	void  RequestIdenticalApproval(TDatetime deadline, int[] approverIds, int[] recipientId, bool isTestRecipient, System.String locale);

		
		/// <summary>
		/// Overload of the parameterless RevokeApproval that also records a comment.
		/// </summary>
		[ComVisible(true)]void  RevokeApproval(System.String comment);
		
		/// <summary> Allows to schedule a mailing.
		/// </summary>
		/// <param name="scheduleTime">time when the mailing will start being sent.
		/// </param>
		[ComVisible(true)]void  ScheduleMailing(TDatetime scheduleTime);
		
		/// <summary> Makes mailing ready to being sended</summary>
		[ComVisible(true)]void  ScheduleMailing();
		
		/// <summary> Allows to unschedule a mailing.
		/// </summary>
		[ComVisible(true)]void  UnscheduleMailing();
		
		/// <summary> Locks the business object.</summary>
		[ComVisible(true)]void  Lock();
		
		/// <summary> Unlocks the BO.</summary>
		[ComVisible(true)]bool  Unlock();
		
		/// <summary> Unlocks the BO.</summary>
		[ComVisible(true)]bool  Unlock(bool forceForeignLock);
		
		/// <summary> Returns the state of the mailing.</summary>
		[ComVisible(true)]MailingState  GetState();
		
		/// <summary> Returns true if the mailing is locked.</summary>
		[ComVisible(true)]bool  IsLocked();
		
		/// <summary>
		/// The ticket returned here describes the current lock, so it is only meaningful alongside
		/// Lock and IsLocked.
		/// </summary>
		[ComVisible(true)]LockTicket  GetLockTicket();
		
		[ComVisible(true)]TDatetime  GetModificationDatetime();
		
		[ComVisible(true)]TDatetime  GetScheduleDatetime();
		
		[ComVisible(true)]void  UpdateScheduleDatetime(TDatetime scheduleDatetime);
		
		[ComVisible(true)]TDatetime  GetSentDatetime();
		
		[ComVisible(true)]int  GetListContextId();
		
		[ComVisible(true)]System.String  GetSenderAddress();
		
		[ComVisible(true)]void  UpdateSenderAddress(System.String senderAddress);
		
		[ComVisible(true)]System.String  GetRecipientAddress();
		
		[ComVisible(true)]void  UpdateRecipientAddress(System.String recipientAddress);
		
		[ComVisible(true)]System.String  GetReplyToAddress();
		
		[ComVisible(true)]void  UpdateReplyToAddress(System.String replyToAddress);
		
		[ComVisible(true)]TInteger  GetPriority();
		
		[ComVisible(true)]void  UpdatePriority(TInteger priority);
		
		[ComVisible(true)]System.String  GetSubject();
		
		[ComVisible(true)]void  UpdateSubject(System.String subject);
		
		[ComVisible(true)]System.String  GetName();
		
		[ComVisible(true)]void  UpdateName(System.String name);
		
		[ComVisible(true)]int  GetFilterId();
		
		[ComVisible(true)]void  UpdateFilterId(int filterId);
		
		[ComVisible(true)]int[] GetFilterIds();
		
		/// <summary>
		/// The concatenation type is a plain int; the values match MailingFilterConcatType, which
		/// COM callers can pass as its numeric value.
		/// </summary>
		[ComVisible(true)]void  UpdateFilterIds(int[] filterId, int concatinationType);
		
		/// <summary>
		/// Returns the same int scheme that UpdateFilterIds accepts, so it can be handed back
		/// unchanged.
		/// </summary>
		[ComVisible(true)]int  GetFilterConcatinationType();
		
		[ComVisible(true)]ContentHandler  GetContentHandler();
		
		/// <summary>
		/// Hidden from COM because System.Type does not travel across COM; COM callers use
		/// COMSetContentHandler with a type name string instead.
		/// </summary>
		[ComVisible(false)]void SetContentHandler(System.Type contentHandlerClazz);
		
		/// <summary>
		/// COM counterpart of SetContentHandler, taking the handler type as a string.
		/// </summary>
		[ComVisible(true)]void  COMSetContentHandler(System.String contentHandlerClazz);
		
		[ComVisible(true)]SendingInfo  GetSendingInfo();
		
		[ComVisible(true)]TDatetime  GetCreateDatetime();
	}
	/// <summary>
	/// Values start at 3 and must stay stable, as callers may pass them as plain ints, for example
	/// as an order attribute to MailingManager.Select.
	/// </summary>
	[ComVisible(true)]public enum MailingAttribute
	{
		[ComVisible(true)]SUBJECT = 3,
		[ComVisible(true)]PLAIN_TEXT = 4,
		[ComVisible(true)]HTML_TEXT = 5,
		[ComVisible(true)]XML_CONTENT = 6,
		[ComVisible(true)]PLAIN_TEXT_XSL = 7,
		[ComVisible(true)]HTML_TEXT_XSL = 8,
		[ComVisible(true)]FILTER_ID = 9,
		[ComVisible(true)]SENDER_ADDRESS = 10,
		[ComVisible(true)]RECIPIENT_ADDRESS = 11,
		[ComVisible(true)]REPLY_TO_ADDRESS = 12,
		[ComVisible(true)]PRIORITY = 13,
		[ComVisible(true)]SCHEDULE_DATETIME = 14,
		[ComVisible(true)]MODIFICATION_DATETIME = 15,
		[ComVisible(true)]STYLE = 16,
		[ComVisible(true)]SENT_START_DATETIME = 17,
		[ComVisible(true)]SENT_END_DATETIME = 18,
		[ComVisible(true)]NAME = 19
	}
	/// <summary>
	/// Values for the concatenation type of UpdateFilterIds; FILTER_NOT_IN is 3, not a bit flag.
	/// </summary>
	[ComVisible(true)]public enum MailingFilterConcatType
	{
		[ComVisible(true)]FILTER_AND = 1,
		[ComVisible(true)]FILTER_OR = 2,
		[ComVisible(true)]FILTER_NOT_IN = 3
	}
	/// <summary>
	/// The Select overloads take plain ints for state filter, order attribute and order type, so
	/// COM clients can pass numeric enum values.
	/// </summary>
	[ComVisible(true)]public interface MailingManager:BOManager
	{
		/// <summary> Returns a list of mailings in the given list context sorted in descending
		/// order of modification time.<br />
		/// The result is the equivalent to
		/// Select(listContext,filter,MODIFICATION_DATETIME,DESC)<br />
		/// filter parameter is null
		/// </summary>
		/// <param name="listContext">contains the mailings.
		/// </param>
		[ComVisible(true)]BOResultSet  Select(ListContext listContext, int stateFilter);
		
		/// <summary> Returns a list of mailings in the given list context sorted in descending
		/// order of modification time.<br />
		/// The result is the equivalent to
		/// Select(listContext,filter,order,descending)<br />
		/// filter parameter is null
		/// </summary>
		/// <param name="listContext">contains the mailings.
		/// </param>
		[ComVisible(true)]BOResultSet  Select(ListContext listContext, int stateFilter, int orderAttribute, int orderType);
		
		/// <summary> Returns a list of mailings in the given list context sorted in descending
		/// order of modification time.<br />
		/// The result is the equivalent to
		/// Select(listContext,filter,order,descending)<br />
		/// filter parameter is null
		/// </summary>
		/// <param name="listContext">contains the mailings.
		/// </param>
		/// <param name="filter">refines the search so that only mailings matching the filter
		/// are returned. If filter is NULL all mailings from the given list context are
		/// matched.
		/// </param>
		[ComVisible(true)]BOResultSet  Select(ListContext listContext, int stateFilter, System.String filter, int orderAttribute, int orderType);
		
		/// <summary> Returns a business object that represents a new mailing that exists only
		/// locally until its values are written to the database via an update- or create
		/// method.
		/// <p />
		/// Note that a mailing that exists only locally is not held cached.
		/// </summary>
		/// <param name="listContext">the mailing will contains recipients of this list context.
		/// </param>
		[ComVisible(true)]Mailing  CreateMailing(ListContext listContext);
		
		[ComVisible(true)]Com.Zaltetia.Xpro.Api.Mail.MailingRenderer  CreateRenderer();
		
		[ComVisible(true)]Com.Zaltetia.Xpro.Api.Mail.MailingRenderer  CreateRendererForTestRecipient();
		
		/// <summary>
		/// Unlike the other members, this one starts in lower case; COM clients bind to it by this
		/// exact name.
		/// </summary>
		[ComVisible(true)]Mailing  cloneMailing(int mailingId, ListContext lc);
	}
	/// <summary>
	/// Each state is a distinct bit, so states can be OR-ed into one int, e.g. DRAFT|SCHEDULED =
	/// 1|8 = 9, as used for the stateFilter of MailingManager.Select.
	/// </summary>
	[ComVisible(true)]public enum MailingState
	{
		[ComVisible(true)]DRAFT = 1 << 0,
		[ComVisible(true)]TO_BE_APPROVE = 1 << 1,
		[ComVisible(true)]APPROVED = 1 << 2,
		[ComVisible(true)]SCHEDULED = 1 << 3,
		[ComVisible(true)]SENDING = 1 << 4,
		[ComVisible(true)]INTERRUPTED = 1 << 5,
		[ComVisible(true)]SENT = 1 << 6,
		[ComVisible(true)]SENDING_FAILED = 1 << 7
	}
	/// <summary>
	/// Content handler with separate plain text and HTML bodies.
	/// </summary>
	[ComVisible(true)]public interface MultiPartContentHandler:ContentHandler
	{
		[ComVisible(true)]System.String  GetPlainTextContent();
		
		[ComVisible(true)]void  UpdatePlainTextContent(System.String plainTextContent);
		
		[ComVisible(true)]System.String  GetHtmlTextContent();
		
		[ComVisible(true)]void  UpdateHtmlTextContent(System.String htmlTextContent);
	}
	[ComVisible(true)]public interface SendingInfo
	{
		[ComVisible(true)]int  GetDeliveredMailsCount();
		
		[ComVisible(true)]int  GetSentErrorCount();
		
		[ComVisible(true)]int  GetBounceCount();
		
		[ComVisible(true)]int  GetNotSentMailsCount();
		
		/// <summary>
		/// Average size as a double, unlike the integer counts above.
		/// </summary>
		[ComVisible(true)]double  GetAverageMailSize();
	}
	[ComVisible(true)]public interface SinglePartContentHandler:ContentHandler
	{
		[ComVisible(true)]System.String  GetContent();
		
		[ComVisible(true)]void  UpdateContent(System.String content);
	}
	[ComVisible(true)]public interface XsltContentHandler:ContentHandler
	{
		[ComVisible(true)]System.String  GetXmlContent();
		
		[ComVisible(true)]void  UpdateXmlContent(System.String content);
		
		[ComVisible(true)]Com.Zaltetia.Xpro.Api.DesignTemplate.Style  GetStyle();
		
		[ComVisible(true)]void  UpdateStyle(Com.Zaltetia.Xpro.Api.DesignTemplate.Style style);
	}
	/// <summary>
	/// Also lists ContentHandler directly even though XsltContentHandler already derives from it;
	/// the two declarations name the same interface.
	/// </summary>
	[ComVisible(true)]public interface XsltHtmlTextContentHandler:XsltContentHandler, ContentHandler
	{
		[ComVisible(true)]System.String  GetHtmlTextXslt();
		
		[ComVisible(true)]void  UpdateHtmlTextXslt(System.String htmlTextXslt);
	}
	/// <summary>
	/// Declares GetHtmlTextXslt and GetPlainTextXslt again rather than deriving from the
	/// single-part XSLT handlers, so it is not assignable to either of them.
	/// </summary>
	[ComVisible(true)]public interface XsltMultiPartContentHandler:XsltContentHandler, ContentHandler
	{
		[ComVisible(true)]System.String  GetPlainTextXslt();
		
		[ComVisible(true)]void  UpdatePlainTextXslt(System.String plainTextXslt);
		
		[ComVisible(true)]System.String  GetHtmlTextXslt();
		
		[ComVisible(true)]void  UpdateHtmlTextXslt(System.String htmlTextXslt);
	}
	[ComVisible(true)]public interface XsltPlainTextContentHandler:XsltContentHandler, ContentHandler
	{
		[ComVisible(true)]System.String  GetPlainTextXslt();
		
		[ComVisible(true)]void  UpdatePlainTextXslt(System.String plainTextXslt);
	}
}
