/*
 * Returns link rows from the data-access service with a remote reference id and a row count; it is
 * the data part of ExtendedLinkRowSetData.
 */
#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="LinkRowSetData", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class LinkRowSetData {
        [System.Runtime.InteropServices.ComVisible(true)]
        public string remoteRefId;
        
        /// <summary>
        /// rowCount is stored apart from data, so it need not match data.Length.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public int rowCount;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Apiservice.DataAccess.LinkDTO[] data;
    }
}

#pragma warning restore 1591
