/*
 * Sending statistics: counts of delivered, not delivered, not sent and bounced mails, a double
 * average mail size, and an ExceptionDesc for errors.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("SendingInfoDTO", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class SendingInfoDTO {
        
        public int deliveredMails;
        
        public int notDeliveredMails;
        
        public int notSentMails;
        
        public int bouncedMails;
        
        public double averageMailSize;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.ExceptionDesc excDesc;
    }
}
