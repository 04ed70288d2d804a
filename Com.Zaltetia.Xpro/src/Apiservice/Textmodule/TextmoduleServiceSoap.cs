/*
 * Typed client for the text module web service: each method hands its name and arguments to Invoke
 * and casts element 0 of the reply. select opens a server-side result set for a list context in
 * the given order and returns its ResultSetData. fetch pages through that set by remoteRefId,
 * index and direction, and removeSelection deletes its rows by index. get and remove take a module
 * id, while update sends a TextmoduleData with a TBoolean array of change flags and answers with a
 * TextmoduleDataHolder holding the data and an ExceptionDesc field. The SoapInclude attributes let
 * TBoolean, TInteger and SessionCxt values be serialized in messages.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Textmodule {
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using Com.Zaltetia.Xpro.Api;

    /// <summary>
    /// SOAP client proxy (rpc/encoded) for the text module service; each call passes a SessionCxt
    /// as its first argument, like the other BO services.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TextmoduleServiceSoapBinding", Namespace="http://textmodule.apiservice.xpro.zaltetia.com")]
    [SoapInclude(typeof(TBoolean))]
    [SoapInclude(typeof(TInteger))]
    [SoapInclude(typeof(SessionCxt))]
    public class TextmoduleServiceSoap : SoapHttpClientProtocol {

        public TextmoduleServiceSoap(string baseUrl) {
            // baseUrl is concatenated directly with the service name.
            this.Url = baseUrl + "TextmoduleService";
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("getReturn")]
        public TextmoduleData get(SessionCxt sc, int id) {
            return (TextmoduleData) this.Invoke("get", new object[] { sc, id })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("removeReturn")]
        public bool remove(SessionCxt sc, int id) {
            return (bool) this.Invoke("remove", new object[] { sc, id })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("readData")]
        public TextmoduleDataHolder update(SessionCxt sc, TextmoduleData updData, TBoolean[] changeFlags) {
            // The return value is mapped from the readData element of the reply.
            return (TextmoduleDataHolder) this.Invoke("update", new object[] { sc, updData, changeFlags })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("fetchReturn")]
        public TextmoduleData[] fetch(SessionCxt sc, string remoteRefId, int index, int direction) {
            return (TextmoduleData[]) this.Invoke("fetch", new object[] { sc, remoteRefId, index, direction })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("selectReturn")]
        public ResultSetData select(SessionCxt sc, int listContextId, int orderAttribute, int orderType) {
            // orderAttribute and orderType are sent as plain ints, and the returned remoteRefId is
            // what fetch and removeSelection expect.
            return (ResultSetData) this.Invoke("select", new object[] { sc, listContextId, orderAttribute, orderType })[0];
        }

        [SoapRpcMethod("", RequestNamespace="http://textmodule.apiservice.xpro.zaltetia.com", ResponseNamespace="http://textmodule.apiservice.xpro.zaltetia.com")]
        [return: SoapElement("removeSelectionReturn")]
        public int removeSelection(SessionCxt sc, string remoteRefId, TInteger[] indices) {
            // indices travel as TInteger wrappers, which the SoapInclude above makes serializable.
            return (int) this.Invoke("removeSelection", new object[] { sc, remoteRefId, indices })[0];
        }
    }

    /// <summary>
    /// name and both contents are TString wrappers, while id, listContextId and mimeType are plain
    /// ints.
    /// </summary>
    [SoapType("TextmoduleData", "http://textmodule.apiservice.xpro.zaltetia.com")]
    public class TextmoduleData {
        public int id;
        public TString name;
        public int listContextId;
        public int mimeType;
        public TString htmlTextContent;
        public TString plainTextContent;
    }

    [SoapType("TextmoduleDataHolder", "http://textmodule.apiservice.xpro.zaltetia.com")]
    public class TextmoduleDataHolder {
        public TextmoduleData value;
        public ExceptionDesc excDesc;
    }

    /// <summary>
    /// This is the error description type of the text module namespace, with type, source and msg
    /// fields.
    /// </summary>
    [SoapType("ExceptionDesc", "http://textmodule.apiservice.xpro.zaltetia.com")]
    public class ExceptionDesc {
        public int type;
        public int source;
        public string msg;
    }

    [SoapType("ResultSetData", "http://textmodule.apiservice.xpro.zaltetia.com")]
    public class ResultSetData {
        /// <summary>
        /// remoteRefId names the server-side set used by fetch and removeSelection, size is sent
        /// with it, and data holds the modules delivered in this reply.
        /// </summary>
        public string remoteRefId;
        public int size;
        public TextmoduleData[] data;
    }
}
