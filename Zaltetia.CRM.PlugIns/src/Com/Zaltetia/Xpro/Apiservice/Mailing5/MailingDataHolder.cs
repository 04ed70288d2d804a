/*
 * Reply to a mailing call: the record in value, plus mailing and update error descriptors and a
 * lockReturn flag.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("MailingDataHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingDataHolder
    {
        [ComVisible(true)]
        public MailingData value;
        [ComVisible(true)]
        public MailingExcDesc mailingExcDesc;
        [ComVisible(true)]
        public UpdExcDesc updExcDesc;
        [ComVisible(true)]
        public bool lockReturn;
    }
}
