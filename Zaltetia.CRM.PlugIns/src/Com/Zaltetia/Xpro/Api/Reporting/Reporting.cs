/*
 * Declares the COM-visible reporting contracts. ReportEngine lists report names and supported time
 * zones and returns a ConfigDescriptor per report name and locale. It also turns a ReportRequest
 * into a ReportTicket, and the ticket hands back its request and a DownloadableResult carrying a
 * stream, content type and creation date. A ConfigDescriptor holds titled ControlUnits, each
 * holding Controls with a type string and string-keyed properties, all reached through index and
 * count pairs.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Reporting
{
    [ComVisible(true)]
    public interface ConfigDescriptor
    {
        [ComVisible(true)]
        string GetTitle();
        [ComVisible(true)]
        ControlUnit GetControlUnit(int index);
        [ComVisible(true)]
        int GetControlUnitCount();
    }

    [ComVisible(true)]
    public interface Control
    {
        [ComVisible(true)]
        string GetControlType();
        [ComVisible(true)]
        string GetProperty(string key);
        [ComVisible(true)]
        System.Collections.ICollection GetPropertyKeys();
    }

    [ComVisible(true)]
    public interface ControlUnit
    {
        [ComVisible(true)]
        string GetTitle();
        [ComVisible(true)]
        Control GetControl(int index);
        [ComVisible(true)]
        int GetControlCount();
    }

    [ComVisible(true)]
    public interface DownloadableResult
    {
        [ComVisible(true)]
        System.IO.Stream GetInputStream();
        [ComVisible(true)]
        string GetContentType();
        [ComVisible(true)]
        System.DateTime GetCreationDate();
    }

    [ComVisible(true)]
    public enum OutputFormat
    {
        [ComVisible(true)]
        HTML_INXLINKS = 10,
        [ComVisible(true)]
        HTML = 11,
        [ComVisible(true)]
        CSV = 20,
        [ComVisible(true)]
        PDF_A4 = 30,
        [ComVisible(true)]
        PDF_US_LETTER = 31,
        [ComVisible(true)]
        PDF_US_LEGAL = 32
    }

    [ComVisible(true)]
    public interface ReportEngine
    {
        /// <summary>
        /// Generate returns a ReportTicket rather than the output itself; the result is obtained
        /// later through FetchDownloadableResult on that ticket, which also has its own Close.
        /// </summary>
        [ComVisible(true)]
        ReportTicket Generate(ReportRequest request, bool ignoreCache);
        [ComVisible(true)]
        string[] GetReportNames();
        [ComVisible(true)]
        ConfigDescriptor GetDescriptor(string reportName, string locale);
        [ComVisible(true)]
        string[] GetSupportedTimeZones();
    }

    [ComVisible(true)]
    public interface ReportTicket
    {
        [ComVisible(true)]
        ReportRequest GetReportRequest();
        [ComVisible(true)]
        DownloadableResult FetchDownloadableResult();
        [ComVisible(true)]
        void Close();
    }
}
