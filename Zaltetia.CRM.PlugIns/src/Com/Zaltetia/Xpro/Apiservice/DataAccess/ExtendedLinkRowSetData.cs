/*
 * Pairs a link row set with an error description, so a caller checks excDesc before it uses data,
 * as CommitUpdate does with a blacklist holder's excDesc and value.
 */
#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ExtendedLinkRowSetData", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ExtendedLinkRowSetData {
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Apiservice.DataAccess.LinkRowSetData data;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Apiservice.DataAccess.ExceptionDesc excDesc;
    }
}

#pragma warning restore 1591
