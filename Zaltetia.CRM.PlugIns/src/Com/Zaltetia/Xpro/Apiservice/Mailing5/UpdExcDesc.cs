/*
 * Update error descriptor with type and source codes and a message, used by MailingDataHolder and
 * ResultSetDataHolder.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("UpdExcDesc", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class UpdExcDesc
    {
        [ComVisible(true)]
        public int type;
        [ComVisible(true)]
        public int source;
        [ComVisible(true)]
        public string msg;
    }
}
