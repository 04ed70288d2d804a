/*
 * Client proxy for a remote reporting SOAP service, built on SoapHttpClientProtocol with RPC-style
 * calls. Each of the six operations comes as a blocking method calling Invoke and as a Begin/End
 * pair calling BeginInvoke and EndInvoke; every one passes its arguments as an object array in
 * signature order and reads the single return value from results[0]. generate returns a TicketData
 * holding a remoteRefId string and a FetchData, and fetch returns a FetchData with two fields, a
 * ReportExcDesc (type and msg) and a DownloadableResultData (format type and creation date). The
 * SoapInclude attributes register the listed types with the XML serializer.
 */
namespace Com.Zaltetia.Xpro.Apiservice.Reporting
{
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using Com.Zaltetia.Xpro.Api;

    /// <remarks />
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportingServiceSoapBinding", Namespace="http://reporting.apiservice.xpro.zaltetia.com")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ControlData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ControlUnitData))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TTime))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDate))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TDouble))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TInteger))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TBoolean))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TString))]
    public class ReportingServiceSoap : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public ReportingServiceSoap(string baseUrl) {
            // The service name is appended with no separator, so baseUrl must already end with
            // one: "X/" gives "X/ReportingService", while "X" would give "XReportingService".
            this.Url = baseUrl + "ReportingService";
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("generateReturn")]
        public TicketData generate(SessionCxt sc, string reportName, TMapData @params, int outputFormat, string locale, string timeZone, bool ignoreCache) {
            // Invoke looks up the SOAP metadata by the name of the calling method, so the
            // "generate" string must equal the C# method name; @params is the verbatim form needed
            // because params is a C# keyword.
            object[] results = this.Invoke("generate", new object[] {
                        sc,
                        reportName,
                        @params,
                        outputFormat,
                        locale,
                        timeZone,
                        ignoreCache});
            // The RPC response holds its one return value, named generateReturn, at index 0; a
            // value of another type there throws InvalidCastException.
            return ((TicketData)(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult Begingenerate(SessionCxt sc, string reportName, TMapData @params, int outputFormat, string locale, string timeZone, bool ignoreCache, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; the array must list the same seven values
            // in the same order as generate, and callback and asyncState go to BeginInvoke, not to
            // the server.
            return this.BeginInvoke("generate", new object[] {
                        sc,
                        reportName,
                        @params,
                        outputFormat,
                        locale,
                        timeZone,
                        ignoreCache}, callback, asyncState);
        }
        
        /// <remarks />
        public TicketData Endgenerate(System.IAsyncResult asyncResult) {
            // asyncResult must be the object returned by Begingenerate; EndInvoke completes that
            // call and yields the same response array the blocking path gets.
            object[] results = this.EndInvoke(asyncResult);
            return ((TicketData)(results[0]));
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSupportedTimeZonesReturn")]
        public string[] getSupportedTimeZones(SessionCxt sc) {
            // Only the session context is sent; the operation name string again has to match the
            // method name for Invoke's lookup.
            object[] results = this.Invoke("getSupportedTimeZones", new object[] {
                        sc});
            // The return element is cast straight to string[], with no copying or filtering here.
            return ((string[])(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult BegingetSupportedTimeZones(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of getSupportedTimeZones; the result comes from
            // EndgetSupportedTimeZones on the returned IAsyncResult.
            return this.BeginInvoke("getSupportedTimeZones", new object[] {
                        sc}, callback, asyncState);
        }
        
        /// <remarks />
        public string[] EndgetSupportedTimeZones(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReportNamesReturn")]
        public string[] getReportNames(SessionCxt sc) {
            // Same single-argument shape as getSupportedTimeZones; only the operation name and the
            // return element name getReportNamesReturn differ.
            object[] results = this.Invoke("getReportNames", new object[] {
                        sc});
            return ((string[])(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult BegingetReportNames(SessionCxt sc, System.AsyncCallback callback, object asyncState) {
            // Begin half of getReportNames; pair it with EndgetReportNames.
            return this.BeginInvoke("getReportNames", new object[] {
                        sc}, callback, asyncState);
        }
        
        /// <remarks />
        public string[] EndgetReportNames(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("getDescriptorReturn")]
        public ConfigDescData getDescriptor(SessionCxt sc, string reportName, string locale) {
            // Sends session, report name and locale; the array order must match the signature
            // because Invoke maps entries to parameters by position.
            object[] results = this.Invoke("getDescriptor", new object[] {
                        sc,
                        reportName,
                        locale});
            // Only the top object is cast here; its nested control units and controls arrive
            // already built through the SoapType mappings on their classes.
            return ((ConfigDescData)(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult BegingetDescriptor(SessionCxt sc, string reportName, string locale, System.AsyncCallback callback, object asyncState) {
            // Asynchronous form of getDescriptor with the same three-entry argument array.
            return this.BeginInvoke("getDescriptor", new object[] {
                        sc,
                        reportName,
                        locale}, callback, asyncState);
        }
        
        /// <remarks />
        public ConfigDescData EndgetDescriptor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConfigDescData)(results[0]));
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("fetchReturn")]
        public FetchData fetch(SessionCxt sc, string ticketRefId) {
            // fetch and createStream both send the session followed by a ticket reference string.
            object[] results = this.Invoke("fetch", new object[] {
                        sc,
                        ticketRefId});
            // The FetchData is returned as received; deciding whether reportExcDesc or
            // reportResult is set is left to the caller.
            return ((FetchData)(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult Beginfetch(SessionCxt sc, string ticketRefId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of fetch; the ticket reference goes second, after the session.
            return this.BeginInvoke("fetch", new object[] {
                        sc,
                        ticketRefId}, callback, asyncState);
        }
        
        /// <remarks />
        public FetchData Endfetch(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FetchData)(results[0]));
        }
        
        /// <remarks />
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://reporting.apiservice.xpro.zaltetia.com", ResponseNamespace="http://reporting.apiservice.xpro.zaltetia.com")]
        [return: System.Xml.Serialization.SoapElementAttribute("createStreamReturn")]
        public string createStream(SessionCxt sc, string ticketRefId) {
            // Takes the same two arguments as fetch but returns a bare string instead of a
            // FetchData.
            object[] results = this.Invoke("createStream", new object[] {
                        sc,
                        ticketRefId});
            return ((string)(results[0]));
        }
        
        /// <remarks />
        public System.IAsyncResult BegincreateStream(SessionCxt sc, string ticketRefId, System.AsyncCallback callback, object asyncState) {
            // Begin half of createStream; EndcreateStream unpacks its string result.
            return this.BeginInvoke("createStream", new object[] {
                        sc,
                        ticketRefId}, callback, asyncState);
        }
        
        /// <remarks />
        public string EndcreateStream(System.IAsyncResult asyncResult) {
            // Completes the call started by BegincreateStream and reads the string from index 0 of
            // the response array.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("ControlData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class ControlData {
        
        /// <remarks />
        public string type;
        
        /// <remarks />
        public string[] propKeys;
        
        /// <remarks />
        public string[] propValues;
    }

    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("ControlUnitData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class ControlUnitData {
        
        /// <remarks />
        public string title;
        
        /// <remarks />
        public ControlData[] controls;
    }

    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("ConfigDescData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class ConfigDescData {
        
        /// <remarks />
        public string displayName;
        
        /// <remarks />
        public ControlUnitData[] controlUnits;
    }

    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("DownloadableResultData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class DownloadableResultData {
        
        /// <remarks />
        public string formatType;
        
        /// <remarks />
        public TDatetime creationDate;
    }
    
    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("ReportExcDesc", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class ReportExcDesc {
        
        /// <remarks />
        public int type;
        
        /// <remarks />
        public string msg;
    }
    
    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("FetchData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class FetchData {
        
        /// <remarks />
        public ReportExcDesc reportExcDesc;
        
        /// <remarks />
        public DownloadableResultData reportResult;
    }
    
    /// <remarks />
    [System.Xml.Serialization.SoapTypeAttribute("TicketData", "http://reporting.apiservice.xpro.zaltetia.com")]
    public class TicketData {
        
        /// <remarks />
        public string remoteRefId;
        
        /// <remarks />
        public FetchData fetchData;
    }
}
