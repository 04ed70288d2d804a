/*
 * Result of building a mail. It holds integer result and mail type codes, each mail part as a
 * TString, lists of attachments, embedded images and headers, an error email string and one
 * RenderErrorData. Reference fields stay null when the reply has no element for them, while the
 * two ints default to 0.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("BuildResult", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class BuildResult {
        
        public int resultType;
        
        public int mailType;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartHtmlText;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartPlainText;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartSubject;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartSender;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartRecipient;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartReplyTo;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString mailPartBounce;
        
        /// <summary>
        /// Attachments and embedded images share the AttachmentData type and differ only in the
        /// element name they are serialized under.
        /// </summary>
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.AttachmentData[] attachments;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.AttachmentData[] embeddedImages;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.HeaderData[] headers;
        
        public string errorEmail;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.RenderErrorData errors;
    }
}
