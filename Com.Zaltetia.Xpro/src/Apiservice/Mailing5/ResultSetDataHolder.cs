/*
 * Pairs a mailing result set with an update error descriptor.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ResultSetDataHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ResultSetDataHolder {
        
        /// <summary>
        /// Spelled reultSet. The field name is the serialized element name, so changing the
        /// spelling changes the wire format.
        /// </summary>
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.ResultSetData reultSet;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.UpdExcDesc updExcDesc;
    }
}
