/*
 * Wraps one string in a class that is visible to COM and maps to a named SOAP XML type and
 * namespace.
 */
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Com.Zaltetia.Xpro.Apiservice

{
    [SoapType(
        TypeName = "TString",
        Namespace = "http://apiservice.xpro.zaltetia.com")]
    [ComVisible(true)]
    public class TString
    {
        [ComVisible(true)]
        public string value;

        public TString(string s)
        {
            this.value = s;
        }

        /// <summary>
        /// Leaves value null; XML serialization needs a parameterless constructor to create
        /// instances.
        /// </summary>
        public TString()
        {
        }
    }
}
