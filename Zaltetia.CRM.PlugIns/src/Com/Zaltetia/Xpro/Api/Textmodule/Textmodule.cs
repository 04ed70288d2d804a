/*
 * Declares COM-visible contracts for text modules: business objects tied to a list context that
 * hold a name, a MimeType and separate HTML and plain text content, each readable and updatable.
 * TextmoduleManager creates a module for a ListContext and MimeType. It also selects the modules
 * of a list, optionally ordered by a TextmoduleAttribute and an Order.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Textmodule
{
    [ComVisible(true)]
    public enum MimeType
    {
        [ComVisible(true)]
        HTML_TEXT = 0,
        [ComVisible(true)]
        PLAIN_TEXT = 1,
        [ComVisible(true)]
        MULTIPART = 2
    }

    [ComVisible(true)]
    public interface Textmodule : BusinessObject
    {
        [ComVisible(true)]
        string GetName();
        [ComVisible(true)]
        void UpdateName(string name);
        [ComVisible(true)]
        int GetListContextId();
        [ComVisible(true)]
        MimeType GetMimeType();
        [ComVisible(true)]
        string GetHtmlTextContent();
        [ComVisible(true)]
        void UpdateHtmlTextContent(string htmlTextContent);
        [ComVisible(true)]
        string GetPlainTextContent();
        [ComVisible(true)]
        void UpdatePlainTextContent(string plainTextContent);
    }

    [ComVisible(true)]
    public enum TextmoduleAttribute
    {
        [ComVisible(true)]
        NAME = 0,
        [ComVisible(true)]
        PLAIN_TEXT = 1,
        [ComVisible(true)]
        HTML_TEXT = 2,
        [ComVisible(true)]
        LIST_CONTEXT_ID = 3,
        [ComVisible(true)]
        MIME_TYPE = 4
    }

    [ComVisible(true)]
    public interface TextmoduleManager : BOManager
    {
        /// <summary>
        /// The MimeType is given only here at creation; Textmodule declares GetMimeType but no
        /// method to update it.
        /// </summary>
        [ComVisible(true)]
        Textmodule CreateTextmodule(Com.Zaltetia.Xpro.Api.List.ListContext listContext, MimeType mimeType);
        [ComVisible(true)]
        BOResultSet Select(Com.Zaltetia.Xpro.Api.List.ListContext listContext);
        [ComVisible(true)]
        BOResultSet Select(Com.Zaltetia.Xpro.Api.List.ListContext listContext, TextmoduleAttribute orderAttribute, Order orderType);
    }
}
