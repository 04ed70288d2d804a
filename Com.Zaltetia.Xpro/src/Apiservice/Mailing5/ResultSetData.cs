/*
 * Mailing result handle, with a remoteRefId for follow-up calls, an int size and a MailingData
 * array.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        public string remoteRefId;
        
        public int size;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.MailingData[] data;
    }
}
