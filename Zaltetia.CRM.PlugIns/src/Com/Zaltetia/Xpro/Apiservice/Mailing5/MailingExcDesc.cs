/*
 * Error descriptor for mailing operations. It carries a type, the current state, the legal states
 * as a TInteger array, the current lock flag and a message.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("MailingExcDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingExcDesc
    {
        [ComVisible(true)]
        public int type;
        [ComVisible(true)]
        public int currentState;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] legalState;
        [ComVisible(true)]
        public bool currentLock;
        [ComVisible(true)]
        public string msg;
    }
}
