/*
 * Result of building a mail, returned over the SOAP interface. It holds result and mail type
 * codes, each rendered mail part as a TString, and lists of attachments, embedded images and
 * headers. It also carries an error email and render error details. All fields are public and
 * COM-visible, so COM callers read them directly.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("BuildResult", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class BuildResult
    {
        [ComVisible(true)]
        public int resultType;
        [ComVisible(true)]
        public int mailType;
        [ComVisible(true)]
        public TString mailPartHtmlText;
        [ComVisible(true)]
        public TString mailPartPlainText;
        [ComVisible(true)]
        public TString mailPartSubject;
        [ComVisible(true)]
        public TString mailPartSender;
        [ComVisible(true)]
        public TString mailPartRecipient;
        [ComVisible(true)]
        public TString mailPartReplyTo;
        [ComVisible(true)]
        public TString mailPartBounce;
        [ComVisible(true)]
        public AttachmentData[] attachments;
        [ComVisible(true)]
        public AttachmentData[] embeddedImages;
        [ComVisible(true)]
        public HeaderData[] headers;
        [ComVisible(true)]
        public string errorEmail;
        /// <summary>
        /// Holds a single RenderErrorData, whereas ParseResult carries an array of them.
        /// </summary>
        [ComVisible(true)]
        public RenderErrorData errors;
    }
}
