#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.Testprofiles {
    using System.Xml.Serialization;
    using Com.Zaltetia.Xpro.Api;
    
    
    /// <summary>
    /// The type name and namespace strings set the SOAP wire format, so changing either breaks
    /// matching with the other side.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("TestrecipientUpdate", "http://testrecipient.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class TestrecipientUpdate {
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int id;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string profileDescr;
        
        /// <summary>
        /// Each typed array may be left null, since nothing here sets or checks it.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TString[] stringData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TBoolean[] booleanData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TInteger[] integerData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TDouble[] doubleData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TDate[] dateData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TTime[] timeData;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TDatetime[] datetimeData;
        
        /// <summary>
        /// Nothing here ties the lengths of these index arrays to the data arrays above.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TInteger[] attrIndices;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public TInteger[] typeArrayIndices;
    }
}

#pragma warning restore 1591
