/*
 * Reply to a mailing call. It carries the record in value, two error descriptors of different
 * types, and a lockReturn flag that stays false when absent.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("MailingDataHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingDataHolder {
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.MailingData value;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.MailingExcDesc mailingExcDesc;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.UpdExcDesc updExcDesc;
        
        public bool lockReturn;
    }
}
