/*
 * Carries one link from the data-access service: its id, name and URL, a numeric link type, an
 * action id and an int named mailing.
 */
#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="LinkDTO", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class LinkDTO {
        [System.Runtime.InteropServices.ComVisible(true)]
        public int linkId;
        
        /// <summary>
        /// Name and URL use TString, as the text fields of ClickDTO do, while the other fields are
        /// plain ints.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString linkName;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public TString linkUrl;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int linkType;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int actionId;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int mailing;
    }
}

#pragma warning restore 1591
