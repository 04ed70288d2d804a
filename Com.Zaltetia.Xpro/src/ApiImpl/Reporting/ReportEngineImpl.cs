/*
 * Runs server-side reports and reads their results. Generate packs the request's parameters,
 * starts the report and wraps the returned TicketData in a ReportTicketImpl. The ticket first
 * consults the state that came with generate, then asks the service again on each
 * FetchDownloadableResult call; a finished result becomes a DownloadableResultImpl whose stream is
 * opened through the ticket. GetDescriptor wraps descriptor data in ConfigDescriptorImpl, which
 * hands out ControlUnitImpl and ControlImpl views by index over the same arrays. Every service
 * call passes a fresh context from createCxt, and SOAP faults are reported through notify and
 * yield null.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api.Reporting;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Reporting;

namespace Com.Zaltetia.Xpro.ApiImpl.Reporting
{
    /// <summary>
    /// Report engine over the reporting service. Generate starts a report on the server and
    /// returns a ticket for it; the ticket is polled with FetchDownloadableResult.
    /// </summary>
    internal class ReportEngineImpl : ReportEngine
    {
        protected SessionContext sc;

        protected ReportingServiceSoap service;

        public ReportEngineImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (ReportingServiceSoap) sc.getService("ReportingService");
        }

        /// <summary>The request's parameters travel as the string entries of a TMapData.</summary>
        public ReportTicket Generate(ReportRequest request, bool ignoreCache)
        {
            try {
                TMapData parameters = new TMapData();
                ICollection keys = request.GetParameterKeys();
                parameters.strKeys = new string[keys.Count];
                // Keys and values are kept as two parallel arrays, and each value is looked up by
                // the key copied to the same index. For keys a and b, strValues[0] holds a's
                // converted value and strValues[1] holds b's.
                keys.CopyTo(parameters.strKeys, 0);
                parameters.strValues = new TString[keys.Count];
                for (int i = 0; i < parameters.strKeys.Length; i++)
                    parameters.strValues[i] = TConvert.convert(request.GetParameter(parameters.strKeys[i]));
                // The output format enum is sent as its int value, and ignoreCache is passed
                // straight to the server.
                TicketData ticket = service.generate(sc.createCxt(), request.GetReportName(), parameters, (int) request.GetOutputFormat(),
                    request.GetOutputLocale(), request.GetOutputTimeZone(), ignoreCache);
                return new ReportTicketImpl(sc, request, ticket);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public string[] GetReportNames()
        {
            try {
                return service.getReportNames(sc.createCxt());
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public ConfigDescriptor GetDescriptor(string reportName, string locale)
        {
            try {
                ConfigDescData data = service.getDescriptor(sc.createCxt(), reportName, locale);
                // A null descriptor from the server stays null rather than becoming an empty
                // wrapper.
                return data == null ? null : new ConfigDescriptorImpl(data);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public string[] GetSupportedTimeZones()
        {
            try {
                return service.getSupportedTimeZones(sc.createCxt());
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }
    }

    /// <summary>
    /// A report being generated on the server. FetchDownloadableResult returns null while the
    /// report is not ready, and throws ReportException when the server reports a failure.
    /// </summary>
    internal class ReportTicketImpl : RemoteObject, ReportTicket
    {
        protected readonly ReportRequest request;

        protected readonly ReportingServiceSoap service;

        /// <summary>State delivered with the generate call; used once if it already holds an outcome.</summary>
        protected FetchData initialFetch;

        /// <summary>
        /// The base class turns the ticket's remoteRefId into the RemoteRef that fetch,
        /// createStream and Close use.
        /// </summary>
        public ReportTicketImpl(SessionContext sc, ReportRequest request, TicketData ticket) : base(sc, ticket.remoteRefId)
        {
            this.request = request;
            this.initialFetch = ticket.fetchData;
            service = (ReportingServiceSoap) sc.getService("ReportingService");
        }

        public ReportRequest GetReportRequest() { return request; }

        public DownloadableResult FetchDownloadableResult()
        {
            try {
                FetchData fetch = initialFetch;
                // The field is cleared before use, so the generate-time state is consulted at most
                // once and every later call asks the server.
                initialFetch = null;
                // An initial state with neither a result nor an error carries no outcome yet, so
                // the server is asked right away. For example, if generate already delivered a
                // result, the first call returns it without a round trip.
                if (fetch == null || (fetch.reportResult == null && fetch.reportExcDesc == null))
                    fetch = service.fetch(_createCxt(), _refId());
                // ReportException is not a SoapException, so it reaches the caller instead of the
                // catch below.
                if (fetch.reportExcDesc != null)
                    throw new ReportException(fetch.reportExcDesc.msg);
                return fetch.reportResult == null ? null : new DownloadableResultImpl(this, fetch.reportResult);
            } catch (SoapException e) {
                _notify(e);
                return null;
            }
        }

        /// <summary>Opens a server stream on the report's content and reads it through the core service.</summary>
        internal System.IO.Stream openStream()
        {
            try {
                // createStream gives the id of a new server-side stream. That id becomes a child
                // RemoteRef of the ticket's reference, which RemoteInputStream reads.
                return new RemoteInputStream(_remoteRef().createRemoteRef(service.createStream(_createCxt(), _refId())));
            } catch (SoapException e) {
                _notify(e);
                return null;
            }
        }

        public void Close()
        {
            // Releases the server-side report at once rather than deferring the release.
            _release(true);
        }
    }

    internal class DownloadableResultImpl : DownloadableResult
    {
        protected readonly ReportTicketImpl ticket;

        protected readonly DownloadableResultData data;

        public DownloadableResultImpl(ReportTicketImpl ticket, DownloadableResultData data)
        {
            this.ticket = ticket;
            this.data = data;
        }

        /// <summary>
        /// Each call opens a new server stream through the ticket rather than reusing an earlier
        /// one.
        /// </summary>
        public System.IO.Stream GetInputStream() { return ticket.openStream(); }

        public string GetContentType() { return data.formatType; }

        public DateTime GetCreationDate() { return data.creationDate.value; }
    }

    internal class ConfigDescriptorImpl : ConfigDescriptor
    {
        protected readonly ConfigDescData data;

        public ConfigDescriptorImpl(ConfigDescData data) { this.data = data; }

        public string GetTitle() { return data.displayName; }

        /// <summary>
        /// index must lie between 0 and GetControlUnitCount()-1, and each call builds a new wrapper
        /// over the same ControlUnitData.
        /// </summary>
        public ControlUnit GetControlUnit(int index) { return new ControlUnitImpl(data.controlUnits[index]); }

        public int GetControlUnitCount() { return data.controlUnits == null ? 0 : data.controlUnits.Length; }
    }

    internal class ControlUnitImpl : ControlUnit
    {
        protected readonly ControlUnitData data;

        public ControlUnitImpl(ControlUnitData data) { this.data = data; }

        public string GetTitle() { return data.title; }

        public Control GetControl(int index) { return new ControlImpl(data.controls[index]); }

        public int GetControlCount() { return data.controls == null ? 0 : data.controls.Length; }
    }

    internal class ControlImpl : Control
    {
        protected readonly ControlData data;

        public ControlImpl(ControlData data) { this.data = data; }

        public string GetControlType() { return data.type; }

        /// <summary>Returns null for a key the control does not have.</summary>
        public string GetProperty(string key)
        {
            // propKeys and propValues are parallel arrays, so a key found at position i has its
            // value at propValues[i]. For a missing key, IndexOf returns -1, which gives null.
            int i = data.propKeys == null ? -1 : Array.IndexOf(data.propKeys, key);
            return i < 0 ? null : data.propValues[i];
        }

        /// <summary>
        /// An empty array stands in for a control without keys, so callers can iterate without a
        /// null check.
        /// </summary>
        public ICollection GetPropertyKeys() { return data.propKeys ?? new string[0]; }
    }
}
