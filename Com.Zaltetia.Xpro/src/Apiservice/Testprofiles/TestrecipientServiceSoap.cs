/*
 * Typed client for the test recipient web service: each method passes its name and arguments to
 * Invoke and casts the first element of the returned array to the result type.
 * fetchRecipientContext yields recipient context data, and find and createRowSet return a
 * RowSetData naming a server-side row set. fetchRecipients, updateRecipient and deleteRecipients
 * take a remoteRefId with the session id, and an update answers with a TestrecipientDataHolder
 * carrying the row and an update error description field. The SoapInclude attributes let TInteger
 * and AttrData values appear in the messages.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Testprofiles {
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Apiservice.Recipient;

    /// <summary>
    /// SOAP client proxy (rpc/encoded) for the test recipient (test profile) service. Like the
    /// recipient service it takes the session id and the remote reference of the context or row
    /// set; rows are test recipients, which carry a profile description besides the values.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TestrecipientServiceSoapBinding", Namespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
    [SoapInclude(typeof(TInteger))]
    [SoapInclude(typeof(AttrData))]
    public class TestrecipientServiceSoap : SoapHttpClientProtocol {

        public TestrecipientServiceSoap(string baseUrl) {
            // The service name is appended to baseUrl as it stands, so baseUrl must already end
            // with its path separator.
            this.Url = baseUrl + "TestrecipientService";
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("fetchRecipientContextReturn")]
        public RecipientContextData fetchRecipientContext(string sid) {
            // Invoke returns the return value and any out values in an object array, and index 0
            // is the return value read from the element named above.
            return (RecipientContextData) this.Invoke("fetchRecipientContext", new object[] { sid })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("findReturn")]
        public RowSetData find(string sid, string remoteRefId, int listContextId, int filterId, string filter) {
            // filterId and filter are sent as given; TestRecipientContextImpl passes 0 and an
            // empty string when there is none.
            return (RowSetData) this.Invoke("find", new object[] { sid, remoteRefId, listContextId, filterId, filter })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("createRowSetReturn")]
        public RowSetData createRowSet(string sid, string remoteRefId, int listContextId) {
            return (RowSetData) this.Invoke("createRowSet", new object[] { sid, remoteRefId, listContextId })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("fetchRecipientsReturn")]
        public TestrecipientData[] fetchRecipients(string sid, string remoteRefId, int index, int direction) {
            // index and direction are passed through unchanged, and the array holds the rows the
            // server returns for that position.
            return (TestrecipientData[]) this.Invoke("fetchRecipients", new object[] { sid, remoteRefId, index, direction })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("updateRecipientReturn")]
        public TestrecipientDataHolder updateRecipient(string sid, string remoteRefId, TestrecipientUpdate ru) {
            return (TestrecipientDataHolder) this.Invoke("updateRecipient", new object[] { sid, remoteRefId, ru })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://testrecipient.apiservice.xpro.zaltetia.com", ResponseNamespace="http://testrecipient.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("deleteRecipientsReturn")]
        public int deleteRecipients(string sid, string remoteRefId, TInteger[] indexRanges) {
            return (int) this.Invoke("deleteRecipients", new object[] { sid, remoteRefId, indexRanges })[0];
        }
    }

    /// <summary>
    /// A single test recipient row holds its id and profileDescr, plus one array of values for each
    /// data type.
    /// </summary>
    [SoapType("TestrecipientData", "http://testrecipient.apiservice.xpro.zaltetia.com")]
    public class TestrecipientData {
        public int id;
        public string profileDescr;
        public TString[] stringData;
        public TBoolean[] booleanData;
        public TInteger[] integerData;
        public TDouble[] doubleData;
        public TDate[] dateData;
        public TTime[] timeData;
        public TDatetime[] datetimeData;
    }

    [SoapType("TestrecipientDataHolder", "http://testrecipient.apiservice.xpro.zaltetia.com")]
    public class TestrecipientDataHolder {
        public TestrecipientData value;
        /// <summary>
        /// updExcDesc carries the error description for an update, next to value.
        /// </summary>
        public UpdExcDesc updExcDesc;
    }

    [SoapType("RowSetData", "http://testrecipient.apiservice.xpro.zaltetia.com")]
    public class RowSetData {
        /// <summary>
        /// remoteRefId names the server-side row set, rowCount is sent with it, and data holds the
        /// rows delivered with this reply.
        /// </summary>
        public string remoteRefId;
        public int rowCount;
        public TestrecipientData[] data;
    }
}
