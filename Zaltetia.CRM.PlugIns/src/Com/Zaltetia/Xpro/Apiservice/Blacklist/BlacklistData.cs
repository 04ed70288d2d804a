/*
 * Record for one blacklist entry, with public fields only, exposed to COM and mapped to a SOAP
 * type.
 */
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Blacklist {
   /// <summary>
   /// TypeName and Namespace fix the SOAP name, so renaming the class leaves the wire type
   /// unchanged.
   /// </summary>
   [SoapType(TypeName="BlacklistData", Namespace="http://blacklist.apiservice.xpro.zaltetia.com")]
   [ComVisible (true)]
   public class BlacklistData {
      [ComVisible (true)]
      public int id;

      [ComVisible (true)]
      public string pattern;

      [ComVisible (true)]
      public TString description;

      [ComVisible (true)]
      public int hitCount;
   }
}
