/*
 * Error details carried as plain SOAP fields, two integers named type and source plus a message
 * string, with no logic attached.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Apiservice.Blacklist {
   [SoapType(TypeName="ExceptionDesc", Namespace="http://blacklist.apiservice.xpro.zaltetia.com")]
   [ComVisible (true)]
   public class ExceptionDesc {
      [ComVisible (true)]
       public int type;

      [ComVisible (true)]
      public int source;

      [ComVisible (true)]
      public String msg;
   }
}
