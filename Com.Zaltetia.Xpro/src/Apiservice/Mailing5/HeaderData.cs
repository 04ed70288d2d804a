/*
 * One mail header as a name and value string pair, listed in BuildResult.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("HeaderData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class HeaderData {
        
        public string name;
        
        public string value;
    }
}
