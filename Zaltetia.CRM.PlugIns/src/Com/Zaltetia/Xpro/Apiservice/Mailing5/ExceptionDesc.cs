/*
 * Server error description with type and source codes and a message. SendingInfoDTO embeds it in
 * its excDesc field.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("ExceptionDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ExceptionDesc
    {
        [ComVisible(true)]
        public int type;
        [ComVisible(true)]
        public int source;
        [ComVisible(true)]
        public string msg;
    }
}
