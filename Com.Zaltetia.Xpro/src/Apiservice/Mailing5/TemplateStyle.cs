/*
 * Associates a template id with a style string and is referenced from LazyData.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("TemplateStyle", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class TemplateStyle {
        
        public int templateId;
        
        public string style;
    }
}
