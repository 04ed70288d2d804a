/*
 * Runs link queries against the server. Each Select method sends one DataAccessService request and
 * wraps the returned row-set data in a LinkDataRowSetImpl. The newBehavior flag given to the
 * constructor picks the selectNew… variant of the by-link, by-mailing and by-recipient requests;
 * SelectByLinkName has only one variant. SOAP faults are passed to the session's notify, and null
 * is returned if notify does not throw.
 */
using System;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess{
    /// <seealso cref="Com.Zaltetia.Xpro.Api.DataAccess.LinkData" />
    class LinkDataImpl : LinkData{

	    private SessionContext sc;
	    private DataAccessServiceSoap service;
	    /// <summary>
	    /// Fixed for the life of the object; it only switches between the two request names.
	    /// </summary>
	    private bool newBehavior;

        /// <summary>Konstruktor. </summary>
	    public LinkDataImpl(SessionContext sc, bool newBehavior){
		    this.sc = sc;
		    this.service = (DataAccessServiceSoap) sc.getService("DataAccessService");
            this.newBehavior = newBehavior;
	    }

	    public LinkDataRowSet SelectByLink(int linkId){
		    try{

                LinkRowSetData result;
                // The same SessionContext both creates the call context and is handed to the row
                // set for its later fetches.
                if (newBehavior) {
                    result = this.service.selectNewLinkByLinkRequest(this.sc.createCxt(), linkId);
                } else {
                    result = this.service.selectLinkByLinkRequest(this.sc.createCxt(), linkId);
                }

			    return new LinkDataRowSetImpl(this.sc, result);
		    }catch (SoapException e) {
			    this.sc.notify(e);
			    return null;
		    }
	    }

	    public LinkDataRowSet SelectByMailing(int mailingId) {
		    try {
                LinkRowSetData result;
                if (newBehavior) {
                    result = this.service.selectNewLinkByMailingRequest(this.sc.createCxt(), mailingId);
                } else {
                    result = this.service.selectLinkByMailingRequest(this.sc.createCxt(), mailingId);
                }

			    return new LinkDataRowSetImpl(this.sc, result);
		    }catch (SoapException e) {
			    this.sc.notify(e);
			    return null;
		    }
	    }

	    public LinkDataRowSet SelectByRecipient(int recipient) {
		    try{
                LinkRowSetData result;
                if (newBehavior) {
                    result = this.service.selectNewLinkByRecipientRequest(this.sc.createCxt(), recipient);
                } else {
                    result = this.service.selectLinkByRecipientRequest(this.sc.createCxt(), recipient);
                }
			    return new LinkDataRowSetImpl(this.sc, result);
		    }catch (SoapException e) {
			    this.sc.notify(e);
			    return null;
		    }
	    }


	    public LinkDataRowSet SelectByLinkName(String linkName) {
		    try{
                ExtendedLinkRowSetData result = this.service.selectLinkByLinkNameRequest(this.sc.createCxt(), linkName);
                // Any exception description from the server becomes an ArgumentException.
                // Otherwise the row set is built from result.data, not from the outer result.
                if (result.excDesc != null) {
                    throw new System.ArgumentException("Wrong parameter, can not null or zero string");
                }
			    return new LinkDataRowSetImpl(this.sc, result.data);
		    }catch(SoapException e){
			    this.sc.notify(e);
			    return null;
		    }
	    }

    }
}
