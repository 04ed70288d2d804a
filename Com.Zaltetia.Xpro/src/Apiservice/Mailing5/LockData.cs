/*
 * Lock state of a mailing: user id and name, a source string, a foreignLock flag and a time stored
 * as a plain DateTime rather than TDatetime.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("LockData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class LockData {
        
        public int userId;
        
        public bool foreignLock;
        
        public string userName;
        
        public string source;
        
        public System.DateTime datetime;
    }
}
