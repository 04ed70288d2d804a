/*
 * Plain data carriers for a SOAP web service about resources, serialized with SOAP encoding and
 * exposed to COM clients. ResourceData describes one resource, ResultSetData groups several of
 * them with a remote reference and a size, and UploadData pairs a remote reference with a maximum
 * chunk size. The classes hold no logic and share no state.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Resource {
    /// <summary>
    /// The SOAP serializer writes and matches this type name and namespace on the wire, so changing
    /// either string breaks exchange with the service.
    /// </summary>
    [System.Xml.Serialization.SoapTypeAttribute("ResourceData", "http://resource.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ResourceData {
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int id;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string name;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Api.TDatetime creationDatetime;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public long size;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int userId;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int listContextId;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int mailingId;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int sharingType;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string contentType;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("UploadData", "http://resource.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class UploadData {
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string remoteRefId;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int maxChunkSize;
    }
    
    [System.Xml.Serialization.SoapTypeAttribute("ResultSetData", "http://resource.apiservice.xpro.zaltetia.com")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class ResultSetData {
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public string remoteRefId;
        
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public int size;
        
        /// <summary>
        /// The XML serializer reads and writes public fields like this one, and each array element
        /// uses the SoapType mapping declared on ResourceData above.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public ResourceData[] data;
    }
}
