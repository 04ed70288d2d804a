/*
 * Describes a service-side error as a numeric type, a numeric source and a message, the same three
 * values BlacklistEntryImpl.CommitUpdate passes to UpdateException from a holder's excDesc.
 */
#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ExceptionDesc", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ExceptionDesc {
        [System.Runtime.InteropServices.ComVisible(true)]
        public int type;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int source;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public string msg;
    }
}

#pragma warning restore 1591
