/*
 * Update error details with type and source codes and a message, shaped like ExceptionDesc.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("UpdExcDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class UpdExcDesc {
        
        public int type;
        
        public int source;
        
        public string msg;
    }
}
