/*
 * Mailing error details: a type code, the current state, the legal states as TInteger wrappers, a
 * currentLock flag and a message.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("MailingExcDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingExcDesc {
        
        public int type;
        
        public int currentState;
        
        public Com.Zaltetia.Xpro.Api.TInteger[] legalState;
        
        public bool currentLock;
        
        public string msg;
    }
}
