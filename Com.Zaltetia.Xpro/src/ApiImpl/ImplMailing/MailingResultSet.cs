/*
 * A result set of mailings held on the server. The constructor gives the base class the remote
 * reference id, the total size and the first batch converted to mailings. The overrides forward
 * removals by index ranges and fetches from a given index and direction to the service.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Log;
using Com.Zaltetia.Xpro.Api.Template;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.ApiImpl.Log;

using Com.Zaltetia.Xpro.Apiservice.Mailing5;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing
{
	internal class MailingResultSet : AbstractBOResultSet
  {
  
		protected Mailing5ServiceSoap service;
  
	  public MailingResultSet(SessionContext sc, ResultSetData resultSet): 
    		  base(sc, resultSet.remoteRefId, resultSet.size, MailingImpl.convert(sc, resultSet.data))
    	{
      	  this.service = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
      }
        
  

  
  
  	protected override int removeBOs(TInteger[] indexRanges)
    {
    	return this.service.removeBOs(this._createCxt(), this._refId(),indexRanges);
  	}

  
  	protected override BusinessObject[] fetchBOs(int index, int direction)
    {
    	// Later batches are converted with the remote reference, whereas the first batch was
    	// converted with the session context.
    	return MailingImpl.convert(this._remoteRef(), this.service.fetchBOs(this._createCxt(), this._refId(), index, direction));
  	}
  }
}
