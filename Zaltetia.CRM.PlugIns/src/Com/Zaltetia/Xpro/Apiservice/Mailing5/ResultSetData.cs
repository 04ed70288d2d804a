/*
 * One batch of mailing records, with the remote reference id and total size of the server-side
 * result set.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("ResultSetData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ResultSetData
    {
        [ComVisible(true)]
        public string remoteRefId;
        [ComVisible(true)]
        public int size;
        [ComVisible(true)]
        public MailingData[] data;
    }
}
