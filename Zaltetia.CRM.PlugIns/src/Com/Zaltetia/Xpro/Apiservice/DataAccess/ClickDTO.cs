#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ClickDTO", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ClickDTO {
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.Int32 clickId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime clickTimestamp;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString remoteHost;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString userAgent;

        [System.Runtime.InteropServices.ComVisible(true)]
        public System.Int32 linkId;

        [System.Runtime.InteropServices.ComVisible(true)]
        public System.Int32 recipientId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public System.Int32 recipientState;
        
        /// <summary>
        /// Each value type has its own array, so a reader picks the array that matches the type it
        /// expects; the class itself ties no index to any attribute.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString[] stringData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TBoolean[] booleanData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] integerData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDouble[] doubleData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDate[] dateData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TTime[] timeData;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime[] datetimeData;
    }
}

#pragma warning restore 1591
