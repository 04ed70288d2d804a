/*
 * Mailing fields kept in a separate block that MailingData links to through lazyData. It holds the
 * reply-to, sender and recipient addresses, a priority, plain and HTML text, XML content with its
 * two XSL sheets, and a template style.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("LazyData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class LazyData
    {
        [ComVisible(true)]
        public int id;
        [ComVisible(true)]
        public TString replyToAddress;
        [ComVisible(true)]
        public TString senderAddress;
        [ComVisible(true)]
        public TString recipientAddress;
        /// <summary>
        /// Priority uses the TInteger type from the Api namespace rather than a plain int.
        /// </summary>
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger priority;
        [ComVisible(true)]
        public TString plainText;
        [ComVisible(true)]
        public TString htmlText;
        [ComVisible(true)]
        public TString xmlContent;
        [ComVisible(true)]
        public TString plainTextXsl;
        [ComVisible(true)]
        public TString htmlTextXsl;
        [ComVisible(true)]
        public TemplateStyle templateStyle;
    }
}
