/*
 * SOAP data contract describing one mail attachment or embedded image by name, content type, size
 * and a stream id; BuildResult carries arrays of it.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("AttachmentData", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class AttachmentData
    {
        [ComVisible(true)]
        public string name;
        [ComVisible(true)]
        public string contentType;
        [ComVisible(true)]
        public long size;
        [ComVisible(true)]
        public string streamId;
    }
}
