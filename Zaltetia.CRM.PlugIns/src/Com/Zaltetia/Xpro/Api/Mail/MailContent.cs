namespace Com.Zaltetia.Xpro.Api.Mail
{

    using System.Collections;
    using System.Runtime.InteropServices;

    using System;

    /// <summary>
    /// Which of GetHtmlText and GetPlainText are filled depends on GetMailType. Per the plain-text
    /// documentation, plain text is null when an HTML mail was built.
    /// </summary>
    [ComVisible(true)]
    public interface MailContent
    {
        /// <summary> Returns the type of this mail.</summary>
        /// <returns> The type of this mail (text, HMTL, multipart).
        /// 
        /// </returns>
        /// <source>$GetMailType$
        /// </source>
        /// <seealso cref="com.zaltetia.api.mail.mailtype">
        /// </seealso>
        [ComVisible(true)]
        MailType GetMailType();

        /// <summary> Returns a <code>String</code> representation of the HTML text of this mail.
        /// The method does NOT resolve the MIME content-id URL used for a mail (nessesary for
        /// editor).
        /// 
        /// </summary>
        /// <returns> the html text of this mail
        /// 
        /// </returns>
        /// <source>$GetHtmlText$
        /// </source>
        [ComVisible(true)]
        string GetHtmlText();

        /// <summary> Returns a <code>String</code> representation of the plain text of
        /// this mail. The plain text will be equals null, if a html mail is
        /// was build.
        /// 
        /// </summary>
        /// <returns> the plain text of this mail
        /// 
        /// </returns>
        /// <source>$GetPlainText$
        /// </source>
        [ComVisible(true)]
        string GetPlainText();

        /// <summary> Returns the subject of this mail.</summary>
        /// <returns> The subject.
        /// 
        /// </returns>
        /// <source>$GetSubject$
        /// </source>
        [ComVisible(true)]
        string GetSubject();

        /// <summary> Returns the recipient email address.</summary>
        /// <returns> The recipient address.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetRecipientAddress();

        /// <summary> Returns the sender mail address.</summary>
        /// <returns> The sender address.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetSenderAddress();

        /// <summary> Returns the reply-to address.</summary>
        /// <returns> The reply-to address.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetReplyToAddress();

        /// <summary> Returns the bounce address.</summary>
        /// <returns> The bounce address.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetBounceAddress();

        /// <summary> Returns an array with attachments.</summary>
        /// <returns> An array with attachments.
        /// 
        /// </returns>
        /// <seealso cref="com.zaltetia.api.mail.attachment">
        /// </seealso>
        [ComVisible(true)]
        Attachment[] GetAttachments();

        /// <summary> Returns an array with embedded images.</summary>
        /// <returns> An array with embedded images.
        /// 
        /// </returns>
        /// <seealso cref="com.zaltetia.api.mail.attachment">
        /// </seealso>
        [ComVisible(true)]
        Attachment[] GetEmbeddedImages();

        /// <summary> Returns all header field.
        /// 
        /// </summary>
        /// <returns> A <code>Hashtable</code> with header fields and values.
        /// 
        /// </returns>
        [ComVisible(true)]
        Hashtable GetHeader();
    }
}
