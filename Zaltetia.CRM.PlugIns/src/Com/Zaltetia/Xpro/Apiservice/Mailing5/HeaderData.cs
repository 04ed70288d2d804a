/*
 * Name and value pair for one mail header, used in the headers array of BuildResult.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("HeaderData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class HeaderData
    {
        [ComVisible(true)]
        public string name;
        [ComVisible(true)]
        public string value;
    }
}
