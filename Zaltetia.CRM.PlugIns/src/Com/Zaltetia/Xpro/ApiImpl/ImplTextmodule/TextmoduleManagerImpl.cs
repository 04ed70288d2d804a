/*
 * Manages text modules through TextmoduleService: creating unsaved modules bound to a list context
 * and MIME type, selecting them into result sets, fetching one by id and removing by id. Each
 * select wraps the rows returned with it in a DelegateBOResultSet that holds this manager as
 * delegate, so further fetches and removals come back through fetchBOs and removeBOs using the
 * result set's own remote ref id. Calls build a context with createCxt, and SOAP faults in the
 * manager methods go to sc.notify, which then return null or false.
 */
using Com.Zaltetia.Xpro.Apiservice;
using System.Runtime.InteropServices;
using System.Collections.Generic;


using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Textmodule;
using Com.Zaltetia.Xpro.ApiImpl.Core;
namespace Com.Zaltetia.Xpro.ApiImpl.ImplTextmodule
{
internal class TextmoduleManagerImpl : TextmoduleManager, BOManager, BOResultSetDelegate
{
    #region fields

    protected SessionContext sc;
    protected Com.Zaltetia.Xpro.Apiservice.Textmodule.TextmoduleServiceSoap service;

    #endregion

    #region initialization
        
    public TextmoduleManagerImpl(SessionContext sc)
	{
		this.sc = sc;
        // The service proxy is looked up once and reused by every call on this manager.
        service = (Com.Zaltetia.Xpro.Apiservice.Textmodule.TextmoduleServiceSoap)sc.getService("TextmoduleService");
	}	
    #endregion

    #region implementation of ResultSetDelegate

    [ComVisibleAttribute(true)]
    public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
    {        
        // The result set reference itself is cast to SessionContext for the conversion, and its
        // own context and ref id address the server-side result set.
        return TextmoduleImpl.convert((SessionContext)resultSetRef, service.fetch(resultSetRef.createCxt(),
            resultSetRef.refId(), index, direction));
    }
    [ComVisibleAttribute(true)]
    public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
    {
        // indexRanges are passed through unchanged; the returned count comes straight from the
        // server.
        return service.removeSelection(resultSetRef.createCxt(),
            resultSetRef.refId(), indexRanges);
    }

    #endregion
	
	#region methods defined in TextmoduleManager

    [ComVisibleAttribute(true)]
    public Textmodule CreateTextmodule(Com.Zaltetia.Xpro.Api.List.ListContext listContext,MimeType mimeType)
    {
        // The module is built from an empty data object and only updated locally; nothing is sent
        // to the server here.
        TextmoduleImpl bo = new TextmoduleImpl(this.sc, 
            new Com.Zaltetia.Xpro.Apiservice.Textmodule.TextmoduleData());
            bo.updateListContextId(listContext.GetId());
            bo.updateMimeType(mimeType);
       
        return bo;
    }
    [ComVisibleAttribute(true)]
    public BOResultSet Select(Com.Zaltetia.Xpro.Api.List.ListContext listContext)
    {
		try {
            Com.Zaltetia.Xpro.Apiservice.Textmodule.ResultSetData res = 
				service.select(sc.createCxt(), listContext.GetId(), -1, -1);
            return  new Com.Zaltetia.Xpro.ApiImpl.Core.DelegateBOResultSet(sc, this, res.remoteRefId,  res.size,
				TextmoduleImpl.convert(sc, res.data));
		}
		catch(System.Web.Services.Protocols.SoapException ex) {
			sc.notify(ex);			
			return null;
		}
    }
    [ComVisibleAttribute(true)]
    public BOResultSet Select(Com.Zaltetia.Xpro.Api.List.ListContext listContext,TextmoduleAttribute orderAttribute, Order orderType)
    {
		try {
            Com.Zaltetia.Xpro.Apiservice.Textmodule.ResultSetData res = 
				service.select(sc.createCxt(), listContext.GetId(), (int)orderAttribute, (int)orderType);
            return  new Com.Zaltetia.Xpro.ApiImpl.Core.DelegateBOResultSet(sc, this, res.remoteRefId,  res.size,
				TextmoduleImpl.convert(sc, res.data));
		}
		catch(System.Web.Services.Protocols.SoapException ex) {
			sc.notify(ex);			
			return null;
		}
    }

    [ComVisibleAttribute(true)]
    public BusinessObject Get(int id)
    {
		try {
			Textmodule result = TextmoduleImpl.convert(sc,service.get(sc.createCxt(), id));
			if(result==null) {			
				// DataException is not caught by the SoapException handler below, so it reaches
				// the caller instead of going to notify.
				throw new DataException("textmodule deleted");
			}
			return result;
		}
		catch(System.Web.Services.Protocols.SoapException ex) {
			sc.notify(ex);			
			return null;
		}
    }
    [ComVisibleAttribute(true)]
    public bool Remove(int id)
    {
		try {
			// Returns the server's answer; false also results when a SOAP fault is caught.
			return service.remove(sc.createCxt(), id);
		}
		catch(System.Web.Services.Protocols.SoapException ex) {
			sc.notify(ex);
			return false;
		}
    }
    [ComVisibleAttribute(true)]
    public BOResultSet SelectAll()
    {
		try {
			Com.Zaltetia.Xpro.Apiservice.Textmodule.ResultSetData res = 
				service.select(sc.createCxt(), 0, -1, -1);
			return  new Com.Zaltetia.Xpro.ApiImpl.Core.DelegateBOResultSet(sc, this, res.remoteRefId,  res.size,
				TextmoduleImpl.convert(sc, res.data));
		}
		catch(System.Web.Services.Protocols.SoapException ex) {
			sc.notify(ex);			
			return null;
		}
	}
	#endregion
}

}
