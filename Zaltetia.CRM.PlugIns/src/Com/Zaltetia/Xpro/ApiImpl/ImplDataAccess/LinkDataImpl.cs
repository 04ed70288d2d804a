/*
 * Runs link queries against the DataAccessService and wraps each result in a LinkDataRowSetImpl
 * bound to the same session. SelectByLink, SelectByMailing and SelectByRecipient choose between
 * the selectNew and select service requests by the newBehavior flag fixed at construction.
 * SelectByLinkName always uses a single request whose reply carries an error description alongside
 * the data. A SoapException in any of them is passed to the session's notify, and the method then
 * returns null.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.ApiImpl.DataAccess;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    class LinkDataImpl: LinkData
    {
        /*native methods*/

	    public LinkDataRowSet SelectByLink(int linkId)
        {
            try
            {
                LinkRowSetData result;
                if (newBehavior)
                {
                    // newBehavior picks the selectNew request, and the flag is the only difference
                    // between the two branches.
                    result = service.selectNewLinkByLinkRequest(sc.createCxt(), linkId);
                }
                else
                {
                    result = service.selectLinkByLinkRequest(sc.createCxt(), linkId);
                }
                return new LinkDataRowSetImpl(sc, result);
            }
            catch (SoapException soapEx)
            {
                sc.notify(soapEx);
                // If notify returns, the caller receives null rather than a row set.
                return null;
            }
        }

        public LinkDataRowSet SelectByMailing(int mailingId)
        {
            try
            {
                LinkRowSetData result;
                if (newBehavior)
                {
                    result = service.selectNewLinkByMailingRequest(sc.createCxt(), mailingId);
                }
                else
                {
                    result = service.selectLinkByMailingRequest(sc.createCxt(), mailingId);
                }
                return new LinkDataRowSetImpl(sc, result);
            }
            catch (SoapException soapEx)
            {
                sc.notify(soapEx);
                return null;
            }
        }

        public LinkDataRowSet SelectByRecipient(int recipient)
        {
            try
            {
                LinkRowSetData result;
                if (newBehavior)
                {
                    result = service.selectNewLinkByRecipientRequest(sc.createCxt(), recipient);
                }
                else
                {
                    result = service.selectLinkByRecipientRequest(sc.createCxt(), recipient);
                }
                return new LinkDataRowSetImpl(sc, result);
            }
            catch (SoapException soapEx)
            {
                sc.notify(soapEx);
                return null;
            }
        }

        public LinkDataRowSet SelectByLinkName(String linkName)
        {
            try
            {
                ExtendedLinkRowSetData ldData = service.selectLinkByLinkNameRequest(sc.createCxt(), linkName);
                // Any non-null excDesc from the service becomes an ArgumentException. The
                // SoapException handler below does not catch it, so it reaches the caller.
                if (ldData.excDesc != null)
                {
                    throw new System.ArgumentException("Wrong parameter, can not null or zero string");
                }
                // Only the nested data part of the extended reply is wrapped.
                return new LinkDataRowSetImpl(sc, ldData.data);
            }
            catch (SoapException soapEx)
            {
                sc.notify(soapEx);
                return null;
            }
        }

        public LinkDataImpl(SessionContext sc, bool newBehavior)
        {
		    this.sc = sc;
                    service = (DataAccessServiceSoap)sc.getService("DataAccessService");
                    this.newBehavior = newBehavior;
	    }
        /*attributes*/
	private SessionContext sc;
        private DataAccessServiceSoap service;
        /// <summary>
        /// Fixed at construction, this flag selects between the two request variants in the three
        /// id-based queries.
        /// </summary>
        private bool newBehavior;
    }
}
