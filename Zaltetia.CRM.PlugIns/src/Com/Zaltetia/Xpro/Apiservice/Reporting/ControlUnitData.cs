/*
 * The middle level of the reporting description, a title plus an array of ControlData.
 * ConfigDescData holds an array of these, so the nesting runs config, unit, control.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting {
    
    
    [System.Xml.Serialization.SoapTypeAttribute(TypeName="ControlUnitData", TypeNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ControlUnitData {
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string title;
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Apiservice.Reporting.ControlData[] controls;
    }
}
