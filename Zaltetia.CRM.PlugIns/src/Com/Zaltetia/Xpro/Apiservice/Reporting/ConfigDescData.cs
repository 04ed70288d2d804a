/*
 * Top of a nested reporting description: a display name plus an array of ControlUnitData, each
 * holding a title and its own ControlData array, all under the reporting SOAP namespace.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ConfigDescData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ConfigDescData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string displayName;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Reporting.ControlUnitData[] controlUnits;
    }
}
