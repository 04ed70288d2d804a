/*
 * Pairs a template id with a style string; LazyData refers to it.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("TemplateStyle", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class TemplateStyle
    {
        [ComVisible(true)]
        public int templateId;
        [ComVisible(true)]
        public string style;
    }
}
