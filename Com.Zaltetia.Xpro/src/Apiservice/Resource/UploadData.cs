/*
 * Reply to upload, with a remoteRefId string of the kind commitUpload takes and an int
 * maxChunkSize.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("UploadData", "http://resource.apiservice.xpro.zaltetia.com")]
    public class UploadData {
        
        public string remoteRefId;
        
        public int maxChunkSize;
    }
}
