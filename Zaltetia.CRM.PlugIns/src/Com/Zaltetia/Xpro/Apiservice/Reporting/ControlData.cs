/*
 * Holds a type string and two separate string arrays, propKeys and propValues.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ControlData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ControlData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string type;
        /// <summary>
        /// Nothing in this class ties the two arrays' lengths or pairs their entries, so any
        /// pairing rests on the code that fills and reads them.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string[] propKeys;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string[] propValues;
    }
}
