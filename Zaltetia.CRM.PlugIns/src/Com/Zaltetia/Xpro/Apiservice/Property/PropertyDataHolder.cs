/*
 * Carries a SOAP property response with two public fields: value holds the PropertyData and
 * excDesc holds an ExceptionDesc, under the property apiservice namespace.
 */
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.Apiservice;
using System.Runtime.InteropServices;
namespace Com.Zaltetia.Xpro.Apiservice.Property
{
    [ComVisible (true)]
    [SoapType("PropertyDataHolder", "http://property.apiservice.xpro.zaltetia.com")]
    public class PropertyDataHolder
    {
        [ComVisible (true)]
        public PropertyData value;

        [ComVisible (true)]
        public ExceptionDesc excDesc;
    }

}
