/*
 * Resource record: id, name, a TDatetime creation time, a long size, user, list context and
 * mailing ids, an int sharing type and a content type string.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ResourceData", "http://resource.apiservice.xpro.zaltetia.com")]
    public class ResourceData {
        
        public int id;
        
        public string name;
        
        public Com.Zaltetia.Xpro.Api.TDatetime creationDatetime;
        
        public long size;
        
        public int userId;
        
        public int listContextId;
        
        public int mailingId;
        
        public int sharingType;
        
        public string contentType;
    }
}
