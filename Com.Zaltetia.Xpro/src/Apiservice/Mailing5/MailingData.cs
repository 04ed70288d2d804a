/*
 * Core mailing record. It holds an id, a state code, lock details, a TString subject and name, and
 * four TDatetime timestamps. It also holds the list context, feature and filter ids with their
 * concat type, a content mail type, and the lazyData block.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("MailingData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class MailingData {
        
        public int id;
        
        public int state;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.LockData @lock;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString subject;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.TString name;
        
        public Com.Zaltetia.Xpro.Api.TDatetime modDatetime;
        
        public Com.Zaltetia.Xpro.Api.TDatetime sentDatetime;
        
        public Com.Zaltetia.Xpro.Api.TDatetime scheduleDatetime;
        
        public Com.Zaltetia.Xpro.Api.TDatetime createDatetime;
        
        public int listContextId;
        
        public int featureId;
        
        public Com.Zaltetia.Xpro.Api.TInteger[] filterIds;
        
        public int filterConcatType;
        
        public int contentMailType;
        
        public Com.Zaltetia.Xpro.Apiservice.Mailing5.LazyData lazyData;
    }
}
