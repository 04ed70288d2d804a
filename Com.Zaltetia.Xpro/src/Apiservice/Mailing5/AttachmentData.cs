/*
 * One attachment or embedded image of a built mail, given as a name, a content type, a long size
 * and a stream id string.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("AttachmentData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class AttachmentData {
        
        public string name;
        
        public string contentType;
        
        public long size;
        
        public string streamId;
    }
}
