/*
 * Declares COM-visible mail helpers. TemporaryMailSender creates a TemporaryMail for a ListContext
 * and sends it, with or without a recipient id, returning a bool. The mail carries sender,
 * recipient, reply-to and subject strings and a ContentHandler. Utilities declares a tell-a-friend
 * call and a check on whether a test recipient id exists.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Util
{
    [ComVisible(true)]
    public interface TemporaryMail
    {
        [ComVisible(true)]
        string GetSenderAddress();
        [ComVisible(true)]
        void UpdateSenderAddress(string senderAddress);
        [ComVisible(true)]
        string GetRecipientAddress();
        [ComVisible(true)]
        void UpdateRecipientAddress(string recipientAddress);
        [ComVisible(true)]
        string GetReplyToAddress();
        [ComVisible(true)]
        void UpdateReplyToAddress(string replyToAddress);
        [ComVisible(true)]
        string GetSubject();
        [ComVisible(true)]
        void UpdateSubject(string subject);
        [ComVisible(true)]
        Com.Zaltetia.Xpro.Api.Mailing.ContentHandler GetContentHandler();
        /// <summary>
        /// The handler is set by System.Type rather than by instance, while GetContentHandler
        /// returns a ContentHandler object.
        /// </summary>
        [ComVisible(true)]
        void SetContentHandler(System.Type contentHandlerClazz);
    }

    [ComVisible(true)]
    public interface TemporaryMailSender
    {
        [ComVisible(true)]
        TemporaryMail CreateTemporaryMail(Com.Zaltetia.Xpro.Api.List.ListContext listContext);
        [ComVisible(true)]
        bool SendTemporaryMail(TemporaryMail mail, int recipientId);
        [ComVisible(true)]
        bool SendTemporaryMail(TemporaryMail mail);
    }

    [ComVisible(true)]
    public interface Utilities
    {
        [ComVisible(true)]
        void TellAFriend(Com.Zaltetia.Xpro.Api.List.ListContext listContext, int mailingId, int recipientId, bool takeProfile, string email, string textIntro, string htmlIntro);
        [ComVisible(true)]
        bool ExistsTestRecipient(int idToCheck);
    }
}
