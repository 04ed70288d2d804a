/*
 * Content and address fields of a mailing, kept apart from MailingData and reached through its
 * lazyData field. The text parts, XML content and both XSL strings are TString values, and
 * priority is a TInteger.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("LazyData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class LazyData {
        
        public int id;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString replyToAddress;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString senderAddress;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString recipientAddress;
        
        public Com.Zaltetia.Xpro.Api.TInteger priority;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString plainText;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString htmlText;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString xmlContent;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString plainTextXsl;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString htmlTextXsl;
        
        /// <summary>
        /// Pairs a template id with a style string.
        /// </summary>
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TemplateStyle templateStyle;
    }
}
