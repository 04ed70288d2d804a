/*
 * Main mailing record in the SOAP interface. It holds id, state, lock, subject, name, four
 * timestamps, list context, feature, filter ids with their concatenation type, and content mail
 * type. The remaining fields sit in a LazyData block.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("MailingData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingData
    {
        [ComVisible(true)]
        public int id;
        [ComVisible(true)]
        public int state;
        /// <summary>
        /// lock is a C# keyword, so the member is declared with the @ prefix; its name is still
        /// lock.
        /// </summary>
        [ComVisible(true)]
        public LockData @lock;
        [ComVisible(true)]
        public TString subject;
        [ComVisible(true)]
        public TString name;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime modDatetime;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime sentDatetime;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime scheduleDatetime;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime createDatetime;
        [ComVisible(true)]
        public int listContextId;
        [ComVisible(true)]
        public int featureId;
        [ComVisible(true)]
        public Com.Zaltetia.Xpro.Api.TInteger[] filterIds;
        [ComVisible(true)]
        public int filterConcatType;
        [ComVisible(true)]
        public int contentMailType;
        [ComVisible(true)]
        public LazyData lazyData;
    }
}
