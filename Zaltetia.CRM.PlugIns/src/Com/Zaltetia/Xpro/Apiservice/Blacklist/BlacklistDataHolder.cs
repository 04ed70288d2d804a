/*
 * Pairs one BlacklistData with an ExceptionDesc in a single SOAP type for COM callers, and holds
 * no logic.
 */
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Blacklist {
   [SoapType(TypeName="BlacklistDataHolder", Namespace="http://blacklist.apiservice.xpro.zaltetia.com")]
   [ComVisible (true)]
   public class BlacklistDataHolder {
      [ComVisible (true)]
      public BlacklistData value;
      [ComVisible (true)]
      public ExceptionDesc excDesc;
   }
}
