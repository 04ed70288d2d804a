using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
namespace Com.Zaltetia.Xpro.Api.MailingTemplate
{
	/// <summary>
	/// Template exposed to COM; its HTML and plain text accessors depend on the mime type it was
	/// created with.
	/// </summary>
	[ComVisible(true)]public interface MailingTemplate:BusinessObject
	{
		/// <summary> Returns the name of the template.
		/// </summary>
		[ComVisible(true)]System.String  GetName();
		
		/// <summary> Updates the name of the template
		/// </summary>
		[ComVisible(true)]void  UpdateName(System.String name);
		
		[ComVisible(true)]int  GetListContextId();
		
		/// <summary>
		/// Decides which content accessors work: HTML ones throw for PLAIN_TEXT and plain text ones
		/// throw for HTML_TEXT, as stated below.
		/// </summary>
		[ComVisible(true)]MimeType  GetMimeType();
		
		/// <summary> Returns the HTML content of the template, Null if mime type is plain text
		/// </summary>
		[ComVisible(true)]System.String  GetHtmlTextContent();
		
		/// <summary> Updates the HTML content of the template.<br />
		/// <b>Attention</b>: If mimetype is plain text an exception will be thrown
		/// </summary>
		[ComVisible(true)]void  UpdateHtmlTextContent(System.String htmlTextContent);
		
		/// <summary> Returns the plain text content of the template. If mimetype is HTML null
		/// will be returned
		/// </summary>
		[ComVisible(true)]System.String  GetPlainTextContent();
		
		/// <summary> updates the plain text content of the template.<br />
		/// If mimetype is HTML an exception will be thrown.
		/// </summary>
		[ComVisible(true)]void  UpdatePlainTextContent(System.String plainTextContent);
	}
	/// <summary>
	/// Starts at 0, unlike MailingAttribute, so the two numbering schemes must not be mixed.
	/// </summary>
	[ComVisible(true)]public enum MailingTemplateAttribute
	{
		[ComVisible(true)]NAME = 0,
		[ComVisible(true)]PLAIN_TEXT = 1,
		[ComVisible(true)]HTML_TEXT = 2,
		[ComVisible(true)]LIST_CONTEXT_ID = 3,
		[ComVisible(true)]MIME_TYPE = 4
	}
	[ComVisible(true)]public interface MailingTemplateManager:BOManager
	{
		/// <summary> Creates a new mailing template
		/// </summary>
		/// <param name="listContext">The corresponding list
		/// </param>
		/// <param name="mimeType">Mimetype of the template</param>
		[ComVisible(true)]MailingTemplate  CreateTemplate(ListContext listContext, MimeType mimeType);
		
		/// <summary> Selects all templates for the given list context unordered.
		/// </summary>
		/// <param name="listContext">List context
		/// </param>
		[ComVisible(true)]BOResultSet  Select(ListContext listContext);
		
		/// <summary> Selects all templates for the given list context and order attribute and order
		/// type.
		/// </summary>
		/// <param name="listContext">List context
		/// </param>
		/// <param name="orderAttribute">Attribute to order with
		/// </param>
		/// <param name="orderType">Order type (Ascending or descending)
		/// </param>
		[ComVisible(true)]BOResultSet  Select(ListContext listContext, MailingTemplateAttribute orderAttribute, Order orderType);
	}
	/// <summary>
	/// Fixed at template creation, as passed to MailingTemplateManager.CreateTemplate.
	/// </summary>
	[ComVisible(true)]public enum MimeType
	{
		[ComVisible(true)]HTML_TEXT = 0,
		[ComVisible(true)]PLAIN_TEXT = 1,
		[ComVisible(true)]MULTIPART = 2
	}
}
