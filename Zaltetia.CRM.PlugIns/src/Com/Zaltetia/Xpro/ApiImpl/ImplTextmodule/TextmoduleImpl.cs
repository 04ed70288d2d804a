using System;
using Com.Zaltetia.Xpro.Apiservice.Textmodule;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplTextmodule
{
/// <summary>
/// The Class TextmoduleImpl.
/// </summary>
class TextmoduleImpl:Api.Textmodule.Textmodule, Api.BusinessObject
{
	/// <summary>
	/// The SessionContext. 
	/// </summary>
	protected SessionContext sc;

	/// <summary>
	/// The current data underlying this object.
	/// </summary>
	protected TextmoduleData data;

	/// <summary>
	/// stores which attributes are changed and not written on server side.
	/// </summary>
	protected bool[] changedAttrs;
	
	/// <summary>
	/// The constant MAX_ATTRIBUTES indicating the count of attributes that are writeable for textmodule objects.
	/// </summary>
	private readonly int MAX_ATTRIBUTES;
	
	/// <summary>
	/// Instance TextmoduleImpl.
	/// 
	/// param sc The sc.
	/// param data The data.
	/// </summary>
	public TextmoduleImpl(SessionContext sc, TextmoduleData data)
	{
		// There are five slots in changedAttrs, one per writable attribute; every
		// TextmoduleAttribute index used in writeAccess must stay below 5.
		MAX_ATTRIBUTES = 5;
		this.sc=sc;
		this.data=data;
	}
	
	
	/// <summary>
	/// Gets the ID.
	/// 
	/// return int The ID.
	/// </summary>
	[ComVisible(true)]
	public int GetId() {
		return data.id;
	}

	/// <summary>
	/// Gets the name.
	/// 
	/// return String The name.
	/// </summary>
	[ComVisible(true)]
	public string GetName() {
		return TConvert.convert(data.name);
	}

	/// <summary>
	/// Gets the html text content.
	/// 
	/// return String The html text content.
	/// </summary>
	[ComVisible(true)]
	public string GetHtmlTextContent() {
		return TConvert.convert(data.htmlTextContent);
	}

	/// <summary>
	/// Gets the list context ID.
	/// 
	/// return int The list context ID.
	/// </summary>
	[ComVisible(true)]
	public int GetListContextId() {
		return data.listContextId;
	}

	/// <summary>
	/// Gets the mime type.
	/// 
	/// return MimeType The mime type.
	/// </summary>
	[ComVisible(true)]
	public Api.Textmodule.MimeType GetMimeType() {
		// A plain cast from int; an unknown server code gives an unnamed enum value and does not
		// throw.
		return (Api.Textmodule.MimeType) data.mimeType;
	}
	
	/// <summary>
	/// Gets the plain text content.
	/// 
	/// return String The plain text content.
	/// </summary>
	[ComVisible(true)]
	public string GetPlainTextContent() {
		return TConvert.convert(data.plainTextContent);
	}

	/// <summary>
	/// Update html text content.
	/// 
	/// param htmlTextContent The html text content.
	/// </summary>
	[ComVisible(true)]
	public void UpdateHtmlTextContent(string htmlTextContent) {
		writeAccess(Api.Textmodule.TextmoduleAttribute.HTML_TEXT);
		// The change stays local and reaches the server only when CommitUpdate runs.
		this.data.htmlTextContent = TConvert.convert(htmlTextContent);
	}

	/// <summary>
	/// Update name.
	/// 
	/// param name The name.
	/// </summary>
	[ComVisible(true)]
	public void UpdateName(string name) {
		writeAccess(Api.Textmodule.TextmoduleAttribute.NAME);
		data.name = TConvert.convert(name);
	}

	/// <summary>
	/// Update plain text content.
	/// 
	/// param plainTextContent The plain text content.
	/// </summary>
	[ComVisible(true)]
	public void UpdatePlainTextContent(string plainTextContent) {
		writeAccess(Api.Textmodule.TextmoduleAttribute.PLAIN_TEXT);
		this.data.plainTextContent = TConvert.convert(plainTextContent);
	}

	/// <summary>
	/// Commit update.
	/// </summary>
	[ComVisible(true)]
	public void CommitUpdate()
	{
		try
		{
			TextmoduleServiceSoap service = (TextmoduleServiceSoap)sc.getService("TextmoduleService");
			// Only attributes marked in changedAttrs are sent as changed; a null array means
			// nothing was flagged.
			TextmoduleDataHolder d = service.update(sc.createCxt(), data, TConvert.convertArray(changedAttrs));
			if(d.excDesc != null) 
				throw new Api.UpdateException(d.excDesc.type, d.excDesc.source, d.excDesc.msg);
			// The server copy replaces the local data, so local edits not sent in this call are
			// dropped.
			data = d.value;
			// Clears the flags so the next commit sends only edits made after this one.
			changedAttrs = null;
			// A null value after an update means the entry was deleted on the server.
			if(this.data == null) 
				throw new Api.DataException("textmodule entry deleted");
		}
		catch(SoapException e)
		{
			// SOAP faults go to the session context and are not rethrown here; what happens next
			// depends on the notify call.
			sc.notify(e);
		}
	}

	/// <summary>
	/// Reload.
	/// </summary>
	[ComVisible(true)]
	public void Reload() {
		try
		{
			TextmoduleServiceSoap service = (TextmoduleServiceSoap)sc.getService("TextmoduleService");
			// Reload discards all uncommitted local edits, along with their change flags.
			data = service.get(sc.createCxt(), data.id);
			changedAttrs = null;
			// A null result means the entry no longer exists on the server.
			if(data == null)
				throw new Api.DataException("textmodule entry deleted");
		}		
		catch(SoapException e)
		{
			sc.notify(e);
		}
	}
	
	/// <summary>
	/// Write access.
	/// 
	/// param attrIndex The attr index.
	/// </summary>
	protected void writeAccess(Api.Textmodule.TextmoduleAttribute attrIndex) {
		if(changedAttrs == null){
			// The array is created on the first edit and set back to null after each commit or
			// reload.
			changedAttrs = new bool[MAX_ATTRIBUTES];
		}
		// The attribute's enum value is used directly as the array index.
		changedAttrs[(int)attrIndex] = true;
	}
	
	/// <summary>
	/// Convert.
	/// 
	/// param sc The sc.
	/// param data The data.
	/// return Textmodule Returns Textmodule.
	/// </summary>
	[ComVisible(true)]
	public static Api.Textmodule.Textmodule convert(SessionContext sc, TextmoduleData data) {
		// Null data gives null, not an empty object.
		return (data == null ? null : new TextmoduleImpl(sc,data));
	}

	/// <summary>
	/// Convert.
	/// 
	/// param sc The sc.
	/// param data The data.
	/// return Textmodule[] Returns Textmodule. An array of Textmodule.
	/// </summary>
	[ComVisible(true)]
	public static Api.Textmodule.Textmodule[] convert(SessionContext sc, TextmoduleData[] data) {
		// Null or empty input gives an empty array, never null.
		if(data == null || data.Length == 0)
			return new Api.Textmodule.Textmodule[0];
		Api.Textmodule.Textmodule[] result = new Api.Textmodule.Textmodule[data.Length];
		for(int i = 0; i < result.Length; i++) {
			// Null entries stay null in the result, so positions still match the input.
			if(data[i] != null)
				result[i] = new TextmoduleImpl(sc, data[i]);
		}
		return result;
	}

	/// <summary>
	/// Update list context ID.
	/// 
	/// param listContextId The list context id.
	/// </summary>
	[ComVisible(true)]
	public void updateListContextId(int listContextId) {
		writeAccess(Api.Textmodule.TextmoduleAttribute.LIST_CONTEXT_ID);
		this.data.listContextId = listContextId;
	}
	
	/// <summary>
	/// Update mime type.
	/// 
	/// param mimeType The mime type.
	/// </summary>
	[ComVisible(true)]
	public void updateMimeType(Api.Textmodule.MimeType mimeType) {
		writeAccess(Api.Textmodule.TextmoduleAttribute.MIME_TYPE);
		this.data.mimeType = (int) mimeType;
	}
}

}
