/*
 * Batch of BlacklistData entries with a remote reference id; size is a separate field, so nothing
 * here ties it to data.Length.
 */
using System;

using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace  Com.Zaltetia.Xpro.Apiservice.Blacklist {

   [SoapType(TypeName="ResultSetData", Namespace="http://blacklist.apiservice.xpro.zaltetia.com")]
   [ComVisible (true)]
   public class ResultSetData {

      [ComVisible (true)]
      public String remoteRefId;

      [ComVisible(true)]
      public int size;

      [ComVisible(true)]
      public BlacklistData[] data;
   }
}
