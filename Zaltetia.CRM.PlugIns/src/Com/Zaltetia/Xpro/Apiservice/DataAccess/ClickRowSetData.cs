/*
 * Returns a set of click rows from the data-access service: a remote reference id, a row count, an
 * integer array named typedIndices and the ClickDTO rows themselves.
 */
#pragma warning disable 1591

namespace Com.Zaltetia.Xpro.Apiservice.DataAccess {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ClickRowSetData", Namespace="http://dataaccess.apiservice.xpro.mailvendor.example")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ClickRowSetData {
        [System.Runtime.InteropServices.ComVisible(true)]
        public string remoteRefId;
        
        /// <summary>
        /// The count is its own field, separate from data.Length, and nothing here makes the two
        /// equal.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public int rowCount;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public int[] typedIndices;
        
        [System.Runtime.InteropServices.ComVisible(true)]
        public ClickDTO[] data;
    }
}

#pragma warning restore 1591
