/*
 * Wraps one mailing's MailingData and talks to the Mailing5 service. Setters write into data or
 * into its lazy part and flag the attribute in changedAttrs, and CommitUpdate sends data together
 * with those flags. Each server action made through call replaces data with the server's copy and
 * clears every flag on success. Any uncommitted local edit is therefore dropped by such an action,
 * for example by StartSending. Content is read and written through nested handler objects that all
 * route to this instance's getText and updateText, so their edits are also flagged and wait for
 * CommitUpdate.
 */
using System;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Util;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing
{
    /// <summary>
    /// A mailing (or a temporary mail) over its MailingData. Attribute changes stay local until
    /// CommitUpdate sends them with their change flags, indexed by MailingAttribute; a new mailing
    /// (id 0) is created on the server by its first CommitUpdate. Addresses, priority and content
    /// live in the lazy data, which is fetched on first use. State changes (sending, scheduling,
    /// approval, locking) go to the server at once and replace the local data with the answer.
    /// contentMailType uses the MailType codes: 0 HTML, 1 plain text, 2 multipart.
    /// </summary>
    internal class MailingImpl : Com.Zaltetia.Xpro.Api.Mailing.Mailing, TemporaryMail, BusinessObject
    {
        /// <summary>
        /// Size of both flag arrays; each MailingAttribute value used as an index must be below 20,
        /// or changed throws IndexOutOfRangeException.
        /// </summary>
        private const int MAX_ATTRIBUTES = 20;

        /// <summary>Approval types as in ApprovalPropertyValue.</summary>
        private const int APPROVAL_TYPE_SYSTEM = 1, APPROVAL_TYPE_ESCALATION = 2, APPROVAL_TYPE_IDENTICAL = 3;

        /// <summary>
        /// Supplies a fresh call context for every request and receives SoapExceptions through
        /// notify.
        /// </summary>
        protected SessionContext sc;

        /// <summary>
        /// Fetched once in the constructor and used for every server call of this mailing.
        /// </summary>
        protected Mailing5ServiceSoap service;

        /// <summary>Read by MailingManagerImpl.SendTemporaryMail.</summary>
        internal MailingData data;

        /// <summary>
        /// One flag per MailingAttribute, set by the setters and sent with data; replaced by a
        /// fresh all-false array after each successful call and after Reload.
        /// </summary>
        protected bool[] changedAttrs = new bool[MAX_ATTRIBUTES];

        public MailingImpl(SessionContext sc, MailingData data)
        {
            this.sc = sc;
            this.data = data;
            service = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
        }

        /// <summary>A new, not yet stored mailing of the list; featureId 10001 is a mailing, -1 a temporary mail.</summary>
        public MailingImpl(SessionContext sc, int listContextId, int featureId)
            : this(sc, new MailingData { listContextId = listContextId, featureId = featureId, lazyData = new LazyData() })
        {
        }

        /// <summary>
        /// A null array becomes an empty array, and null elements stay null at their index; each
        /// created MailingImpl shares the given session.
        /// </summary>
        public static BusinessObject[] convert(SessionContext sc, MailingData[] data)
        {
            if (data == null)
                return new BusinessObject[0];
            BusinessObject[] res = new BusinessObject[data.Length];
            for (int i = 0; i < res.Length; i++)
                if (data[i] != null)
                    res[i] = new MailingImpl(sc, data[i]);
            return res;
        }

        #region server calls

        public int GetId() { return data.id; }

        public void CommitUpdate()
        {
            // Sends the whole data together with the converted flags. On success call takes over
            // the returned mailing, so after the first commit of a new mailing GetId gives the
            // server's id instead of 0.
            call(c => service.update(c, data, TConvert.convertArray(changedAttrs)));
        }

        public void Reload()
        {
            try {
                // Unlike call, a null answer throws DataException before data or flags are
                // touched, so the previous data stays in place.
                MailingData d = service.get(sc.createCxt(), data.id);
                if (d == null)
                    throw new DataException("mailing deleted");
                data = d;
                changedAttrs = new bool[MAX_ATTRIBUTES];
            } catch (SoapException e) {
                sc.notify(e);
            }
        }

        public void SendTestMail(string testAddress, int recipientId)
        {
            // The same sendMailing operation serves three methods. Here the flag is true and both
            // the recipient and the converted address are given. SendSingleMail passes false with
            // only a recipient, and StartSending passes false with neither.
            call(c => service.sendMailing(c, data.id, true, new TInteger(recipientId), TConvert.convert(testAddress)));
        }

        public void SendTestMailWithTestprofile(string testAddress, int testprofileId)
        {
            // A separate operation that takes a test profile id; the address is passed as a plain
            // string, not converted through TConvert as in SendTestMail.
            call(c => service.sendTestMailingTestprofile(c, data.id, testprofileId, testAddress));
        }

        public void SendSingleMail(int recipientId)
        {
            call(c => service.sendMailing(c, data.id, false, new TInteger(recipientId), null));
        }

        public void StartSending()
        {
            call(c => service.sendMailing(c, data.id, false, null, null));
        }

        public void StopSending()
        {
            call(c => service.stopMailing(c, data.id));
        }

        public void Approve()
        {
            // Sets the state directly through changeState, whereas Approve(int, string) answers an
            // approval request through approveRequest.
            call(c => service.changeState(c, data.id, (int) MailingState.APPROVED));
        }

        /// <summary>System approval for recipient id 1, no dates, not a test recipient, default locale.</summary>
        public void RequestApproval()
        {
            call(c => service.requestApproval(c, data.id, APPROVAL_TYPE_SYSTEM, null, null, null, TConvert.convert(new int[] { 1 }), false, null));
        }

        public void RevokeApproval()
        {
            // Revoking without a comment passes null through TConvert.convert.
            RevokeApproval(null);
        }

        public void RevokeApproval(string comment)
        {
            call(c => service.requestRevokeApproval(c, data.id, TConvert.convert(comment)));
        }

        /// <summary>approveType 1 approves, 0 denies.</summary>
        public void Approve(int approverId, string comment)
        {
            call(c => service.approveRequest(c, data.id, approverId, 1, TConvert.convert(comment)));
        }

        public void DenyApprove(int approverId, string comment)
        {
            call(c => service.approveRequest(c, data.id, approverId, 0, TConvert.convert(comment)));
        }

        public void RequestEscalationApproval(TDatetime escalationDate, TDatetime deadline, int[] approverIds, int[] recipientId, bool isTestRecipient, string locale)
        {
            // Escalation is the only approval type here that passes an escalation date as well as
            // a deadline.
            call(c => service.requestApproval(c, data.id, APPROVAL_TYPE_ESCALATION, escalationDate, deadline,
                TConvert.convert(approverIds), TConvert.convert(recipientId), isTestRecipient, locale));
        }

        public void RequestIdenticalApproval(TDatetime deadline, int[] approverIds, int[] recipientId, bool isTestRecipient, string locale)
        {
            // Identical approval sends no escalation date, only the deadline, approvers and
            // recipients.
            call(c => service.requestApproval(c, data.id, APPROVAL_TYPE_IDENTICAL, null, deadline,
                TConvert.convert(approverIds), TConvert.convert(recipientId), isTestRecipient, locale));
        }

        public void ScheduleMailing(TDatetime scheduleTime)
        {
            // The date is wrapped in a ScheduleDateHolder; the overload without a date sends an
            // empty holder.
            call(c => service.scheduleMailing(c, data.id, new ScheduleDateHolder { scheduleDate = scheduleTime }));
        }

        /// <summary>Without a date the server schedules the mailing for sending at once.</summary>
        public void ScheduleMailing()
        {
            call(c => service.scheduleMailing(c, data.id, new ScheduleDateHolder()));
        }

        public void UnscheduleMailing()
        {
            // Like every call-based action, this replaces data, so GetScheduleDatetime then shows
            // whatever the server returned.
            call(c => service.unscheduleMailing(c, data.id));
        }

        public void Lock()
        {
            // Takes the lock without forcing; the returned holder is not needed, because IsLocked
            // and GetLockTicket read the lock from the replaced data.
            call(c => service.@lock(c, data.id, true, false));
        }

        public bool Unlock()
        {
            return Unlock(false);
        }

        public bool Unlock(bool forceForeignLock)
        {
            // Unlock returns false when call returned null after a notified SoapException, and
            // also when the server's lockReturn is false. Setting forceForeignLock asks the server
            // to remove a lock held by someone else as well.
            MailingDataHolder h = call(c => service.@lock(c, data.id, false, forceForeignLock));
            return h != null && h.lockReturn;
        }

        public SendingInfo GetSendingInfo()
        {
            try {
                // This does not go through call, so data and flags are left untouched; an error
                // text in the DTO becomes a DataException, which the SoapException handler does
                // not catch.
                SendingInfoDTO dto = service.getSendingInfo(sc.createCxt(), data.id);
                if (dto.excDesc != null)
                    throw new DataException(dto.excDesc.msg);
                return new SendingInfoImpl(dto);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        /// <summary>
        /// Sends one call and takes over the mailing the server returns; errors reported in the
        /// holder become UpdateException (attribute values) or DataException (mailing state).
        /// </summary>
        protected MailingDataHolder call(Func<SessionCxt, MailingDataHolder> op)
        {
            // The checks run in this order: attribute error, then mailing error, then missing
            // mailing. After any of them data and flags stay as they were, so after an
            // UpdateException the same edits can be corrected and committed again.
            try {
                MailingDataHolder h = op(sc.createCxt());
                if (h.updExcDesc != null)
                    throw new UpdateException(h.updExcDesc.type, h.updExcDesc.source, h.updExcDesc.msg);
                if (h.mailingExcDesc != null)
                    throw new DataException(h.mailingExcDesc.msg);
                if (h.value == null)
                    throw new DataException("mailing deleted");
                // Only a fully successful answer reaches this point; the server copy replaces all
                // local fields, including any lazy part already loaded.
                data = h.value;
                changedAttrs = new bool[MAX_ATTRIBUTES];
                return h;
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        /// <summary>The lazy part of the data; a stored mailing fetches it on first use.</summary>
        protected LazyData lazy()
        {
            if (data.lazyData == null) {
                // Id 0 is a mailing not yet stored, so an empty LazyData is made locally instead
                // of asking the server.
                if (data.id == 0) {
                    data.lazyData = new LazyData();
                } else {
                    try {
                        // If notify returns after a SoapException, lazyData stays null and null is
                        // returned; the next access tries the fetch again.
                        data.lazyData = service.getLazyData(sc.createCxt(), data.id);
                    } catch (SoapException e) {
                        sc.notify(e);
                    }
                }
            }
            return data.lazyData;
        }

        #endregion

        #region attributes

        /// <summary>
        /// The enum value is the array index, for example SUBJECT sets changedAttrs[(int)
        /// MailingAttribute.SUBJECT].
        /// </summary>
        protected void changed(MailingAttribute attr) { changedAttrs[(int) attr] = true; }

        public MailingState GetState() { return (MailingState) data.state; }

        /// <summary>
        /// Any lock data counts, whether or not it is marked as a foreign lock.
        /// </summary>
        public bool IsLocked() { return data.@lock != null; }

        public LockTicket GetLockTicket()
        {
            LockData l = data.@lock;
            // A new LockTicket is built from the lock data on every call; null means there is no
            // lock.
            return l == null ? null : new LockTicket(l.userId, l.userName, l.source, l.datetime, l.foreignLock);
        }

        public TDatetime GetModificationDatetime() { return data.modDatetime; }

        public TDatetime GetScheduleDatetime() { return data.scheduleDatetime; }

        /// <summary>
        /// This is only a local change sent by CommitUpdate, whereas ScheduleMailing goes to the
        /// server at once.
        /// </summary>
        public void UpdateScheduleDatetime(TDatetime scheduleDatetime) { changed(MailingAttribute.SCHEDULE_DATETIME); data.scheduleDatetime = scheduleDatetime; }

        public TDatetime GetSentDatetime() { return data.sentDatetime; }

        public TDatetime GetCreateDatetime() { return data.createDatetime; }

        public int GetListContextId() { return data.listContextId; }

        /// <summary>
        /// Reading any lazy attribute of a stored mailing triggers the one-time fetch of the lazy
        /// data.
        /// </summary>
        public string GetSenderAddress() { return TConvert.convert(lazy().senderAddress); }

        /// <summary>
        /// The lazy data is loaded before the field is overwritten, so the other lazy fields keep
        /// their server values when the mailing is committed.
        /// </summary>
        public void UpdateSenderAddress(string senderAddress) { changed(MailingAttribute.SENDER_ADDRESS); lazy().senderAddress = TConvert.convert(senderAddress); }

        public string GetRecipientAddress() { return TConvert.convert(lazy().recipientAddress); }

        public void UpdateRecipientAddress(string recipientAddress) { changed(MailingAttribute.RECIPIENT_ADDRESS); lazy().recipientAddress = TConvert.convert(recipientAddress); }

        public string GetReplyToAddress() { return TConvert.convert(lazy().replyToAddress); }

        public void UpdateReplyToAddress(string replyToAddress) { changed(MailingAttribute.REPLY_TO_ADDRESS); lazy().replyToAddress = TConvert.convert(replyToAddress); }

        public TInteger GetPriority() { return lazy().priority; }

        public void UpdatePriority(TInteger priority) { changed(MailingAttribute.PRIORITY); lazy().priority = priority; }

        public string GetSubject() { return TConvert.convert(data.subject); }

        public void UpdateSubject(string subject) { changed(MailingAttribute.SUBJECT); data.subject = TConvert.convert(subject); }

        public string GetName() { return TConvert.convert(data.name); }

        public void UpdateName(string name) { changed(MailingAttribute.NAME); data.name = TConvert.convert(name); }

        /// <summary>The first filter of the mailing, 0 if it has none.</summary>
        public int GetFilterId() { return data.filterIds == null || data.filterIds.Length == 0 ? 0 : data.filterIds[0].value; }

        /// <summary>Filter id 0 removes the filters.</summary>
        public void UpdateFilterId(int filterId)
        {
            changed(MailingAttribute.FILTER_ID);
            // For example, UpdateFilterId(5) stores [5] and UpdateFilterId(0) stores null; the
            // concatenation type is left as it was.
            data.filterIds = filterId == 0 ? null : TConvert.convert(new int[] { filterId });
        }

        /// <summary>
        /// A null list is reported as an empty array, never as null.
        /// </summary>
        public int[] GetFilterIds() { return data.filterIds == null ? new int[0] : TConvert.convertToInt(data.filterIds); }

        public void UpdateFilterIds(int[] filterId, int concatinationType)
        {
            // Uses the same FILTER_ID flag as UpdateFilterId but also replaces the concatenation
            // type; there is no special case for 0 here.
            changed(MailingAttribute.FILTER_ID);
            data.filterIds = TConvert.convert(filterId);
            data.filterConcatType = concatinationType;
        }

        public int GetFilterConcatinationType() { return data.filterConcatType; }

        #endregion

        #region content

        /// <summary>Null for a content type this API has no handler for (the XSLT types).</summary>
        public ContentHandler GetContentHandler()
        {
            // A new handler is returned on every call; each one reads the text fields of this
            // mailing when asked, not a copy made now.
            switch ((MailType) data.contentMailType) {
                case MailType.HTML_TEXT: return new HtmlTextHandler(this);
                case MailType.PLAIN_TEXT: return new PlainTextHandler(this);
                case MailType.MULTIPART: return new MultiPartHandler(this);
                default: return null;
            }
        }

        /// <summary>
        /// Sets the content type; the content parts of the new type are flagged as changed so the
        /// type is sent with them. The XSLT handlers are not supported.
        /// </summary>
        public void SetContentHandler(Type contentHandlerClazz)
        {
            // The comparison is by exact Type, so only the three handler interfaces themselves are
            // accepted; any other type, including an implementing class, throws
            // NotSupportedException.
            if (contentHandlerClazz == typeof(HtmlTextContentHandler)) {
                data.contentMailType = (int) MailType.HTML_TEXT;
                changed(MailingAttribute.HTML_TEXT);
            } else if (contentHandlerClazz == typeof(PlainTextContentHandler)) {
                data.contentMailType = (int) MailType.PLAIN_TEXT;
                changed(MailingAttribute.PLAIN_TEXT);
            } else if (contentHandlerClazz == typeof(MultiPartContentHandler)) {
                data.contentMailType = (int) MailType.MULTIPART;
                // Multipart flags both parts, so both texts are sent on commit. Switching from
                // HTML to plain text flags only PLAIN_TEXT, and an HTML flag set earlier stays set
                // until the next successful call.
                changed(MailingAttribute.HTML_TEXT);
                changed(MailingAttribute.PLAIN_TEXT);
            } else {
                throw new NotSupportedException("content handler not supported: " + contentHandlerClazz);
            }
        }

        /// <summary>Takes the full name of the handler interface, e.g. Com.Zaltetia.Xpro.Api.Mailing.PlainTextContentHandler.</summary>
        public void COMSetContentHandler(string contentHandlerClazz)
        {
            // The name is looked up only in the assembly that declares ContentHandler, and with
            // throwOnError set an unknown name throws instead of passing null on.
            SetContentHandler(typeof(ContentHandler).Assembly.GetType(contentHandlerClazz, true));
        }

        protected string getText(MailingAttribute part)
        {
            // Every part other than PLAIN_TEXT reads the HTML text.
            return TConvert.convert(part == MailingAttribute.PLAIN_TEXT ? lazy().plainText : lazy().htmlText);
        }

        protected void updateText(MailingAttribute part, string text)
        {
            // The flag is set before the lazy data is loaded and written, and every part other
            // than PLAIN_TEXT writes the HTML text.
            changed(part);
            if (part == MailingAttribute.PLAIN_TEXT)
                lazy().plainText = TConvert.convert(text);
            else
                lazy().htmlText = TConvert.convert(text);
        }

        /// <summary>
        /// Holds no text of its own; reads and writes go through the owning mailing, so an update
        /// is only local until that mailing's CommitUpdate.
        /// </summary>
        private class PlainTextHandler : PlainTextContentHandler
        {
            private readonly MailingImpl m;
            public PlainTextHandler(MailingImpl m) { this.m = m; }
            public string GetContent() { return m.getText(MailingAttribute.PLAIN_TEXT); }
            public void UpdateContent(string content) { m.updateText(MailingAttribute.PLAIN_TEXT, content); }
        }

        private class HtmlTextHandler : HtmlTextContentHandler
        {
            private readonly MailingImpl m;
            public HtmlTextHandler(MailingImpl m) { this.m = m; }
            public string GetContent() { return m.getText(MailingAttribute.HTML_TEXT); }
            public void UpdateContent(string content) { m.updateText(MailingAttribute.HTML_TEXT, content); }
        }

        /// <summary>
        /// Exposes both parts, each flagged separately, so updating only one of them marks only
        /// that part as changed.
        /// </summary>
        private class MultiPartHandler : MultiPartContentHandler
        {
            private readonly MailingImpl m;
            public MultiPartHandler(MailingImpl m) { this.m = m; }
            public string GetPlainTextContent() { return m.getText(MailingAttribute.PLAIN_TEXT); }
            public void UpdatePlainTextContent(string plainTextContent) { m.updateText(MailingAttribute.PLAIN_TEXT, plainTextContent); }
            public string GetHtmlTextContent() { return m.getText(MailingAttribute.HTML_TEXT); }
            public void UpdateHtmlTextContent(string htmlTextContent) { m.updateText(MailingAttribute.HTML_TEXT, htmlTextContent); }
        }

        #endregion

        /// <summary>
        /// Holds the DTO of a single getSendingInfo request; the counts do not change until
        /// GetSendingInfo is called again. GetSentErrorCount reports the DTO's notDeliveredMails.
        /// </summary>
        private class SendingInfoImpl : SendingInfo
        {
            private readonly SendingInfoDTO dto;
            public SendingInfoImpl(SendingInfoDTO dto) { this.dto = dto; }
            public int GetDeliveredMailsCount() { return dto.deliveredMails; }
            public int GetSentErrorCount() { return dto.notDeliveredMails; }
            public int GetBounceCount() { return dto.bouncedMails; }
            public int GetNotSentMailsCount() { return dto.notSentMails; }
            public double GetAverageMailSize() { return dto.averageMailSize; }
        }
    }
}
