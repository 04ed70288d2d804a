/*
 * Delivery statistics for a mailing: counts of delivered, undelivered, unsent and bounced mails,
 * the average mail size and an error descriptor.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("SendingInfoDTO", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class SendingInfoDTO
    {
        [ComVisible(true)]
        public int deliveredMails;
        [ComVisible(true)]
        public int notDeliveredMails;
        [ComVisible(true)]
        public int notSentMails;
        [ComVisible(true)]
        public int bouncedMails;
        [ComVisible(true)]
        public double averageMailSize;
        [ComVisible(true)]
        public ExceptionDesc excDesc;
    }
}
