namespace Com.Zaltetia.Xpro.Api.Mailing
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Marker for the content handlers of a mailing; the handler type chosen with
    /// Mailing.SetContentHandler decides which content parts the mailing has.
    /// </summary>
    [ComVisible(true)]
    public interface ContentHandler
    {
    }

    /// <summary>Single-part content handler for a plain-text mailing.</summary>
    [ComVisible(true)]
    public interface PlainTextContentHandler : SinglePartContentHandler
    {
    }

    /// <summary>Single-part content handler for an HTML mailing.</summary>
    [ComVisible(true)]
    public interface HtmlTextContentHandler : SinglePartContentHandler
    {
    }
}
