// Stand-in for Silverlight's browser bridge (System.Windows.Browser in the Silverlight runtime's System.Windows.dll):
// only the hosting page's address and query string, which the client reads. The host (a runner or a test) fills them
// in where the browser page holding the Silverlight control did (CRM opens a web resource with ?id=…&orgname=…).
namespace System.Windows.Browser
{
    using System.Collections.Generic;

    public static class HtmlPage
    {
        public static HtmlDocument Document { get; } = new HtmlDocument();
    }

    public class HtmlDocument
    {
        public Uri DocumentUri { get; set; }

        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }
}
