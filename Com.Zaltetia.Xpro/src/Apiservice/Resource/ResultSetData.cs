/*
 * Resource result handle, with a remoteRefId for follow-up calls, an int size and a ResourceData
 * array.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    using System.Xml.Serialization;

    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://resource.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        
        public string remoteRefId;
        
        public int size;
        
        public ResourceData[] data;
    }
}
