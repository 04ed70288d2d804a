/*
 * Wraps a mailing ResultSetData, in the field named reultSet, together with an update error
 * descriptor.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Mailing5
{
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ComVisible(true), SoapType("ResultSetDataHolder", "http://mailing5.apiservice.xpro.zaltetia.com")]
    public class ResultSetDataHolder
    {
        [ComVisible(true)]
        public ResultSetData reultSet;
        [ComVisible(true)]
        public UpdExcDesc updExcDesc;
    }
}
