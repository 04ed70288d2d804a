/*
 * Lock state for a mailing: the locking user's id and name, whether the lock is foreign, its
 * source and its time. MailingData exposes it through its lock field.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("LockData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class LockData
    {
        [ComVisible(true)]
        public int userId;
        [ComVisible(true)]
        public bool foreignLock;
        [ComVisible(true)]
        public string userName;
        [ComVisible(true)]
        public string source;
        [ComVisible(true)]
        public DateTime datetime;
    }
}
