/*
 * Wraps the list service for one session: each call sends sc's session id, and a SOAP fault is
 * handed to sc.notify and turned into null or false for the caller. SelectAll returns a
 * DelegateBOResultSet that holds this manager as its delegate. Later paging and selection removal
 * on that set therefore come back through fetchBOs and removeBOs, which use the set's own
 * RemoteRef.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Apiservice.List;

namespace Com.Zaltetia.Xpro.ApiImpl.List
{
    /// <summary>
    /// List context manager over the list service. New lists are built locally and created on the
    /// server by their first CommitUpdate.
    /// </summary>
    internal class ListManagerImpl : ListContextManager, BOManager, BOResultSetDelegate
    {
        protected SessionContext sc;

        protected ListServiceSoap service;

        public ListManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            // The service is looked up by name and cast, so a service of another type makes the
            // constructor throw InvalidCastException.
            service = (ListServiceSoap) sc.getService("ListService");
        }

        /// <summary>Returns null when no list context has that name.</summary>
        public ListContext FindByName(string listName)
        {
            try {
                return ListContextImpl.convert(sc, service.findByName(sc.GetSessionId(), listName));
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public StandardListContext CreateStandardList()
        {
            return new StandardListContextImpl(sc, new ListData { listType = ListContextImpl.STANDARD_LIST_TYPE });
        }

        public FilterListContext CreateFilterList()
        {
            return new FilterListContextImpl(sc, new ListData { listType = ListContextImpl.FILTER_LIST_TYPE });
        }

        /// <summary>An unknown id gives a DataException.</summary>
        public BusinessObject Get(int id)
        {
            try {
                ListContext lc = ListContextImpl.convert(sc, service.get(sc.GetSessionId(), id));
                // DataException is not a SoapException, so it leaves the method instead of
                // reaching the catch below.
                if (lc == null)
                    throw new DataException(id);
                return lc;
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public bool Remove(int id)
        {
            try {
                return service.remove(sc.GetSessionId(), id);
            } catch (SoapException e) {
                sc.notify(e);
                return false;
            }
        }

        public BOResultSet SelectAll()
        {
            try {
                ResultSetData res = service.selectAll(sc.GetSessionId());
                // The rows delivered with this call are converted now and handed to the result set
                // together with res.size and res.remoteRefId, which names the server-side set that
                // fetchBOs pages through.
                return new DelegateBOResultSet(sc, this, res.remoteRefId, res.size, ListContextImpl.convert(sc, res.data));
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // This method has no catch, unlike the others above, so a SoapException reaches the
            // result set that called it. The session id comes from the set's RemoteRef rather than
            // from sc.
            return ListContextImpl.convert(sc, service.fetch(resultSetRef.GetSessionId(), resultSetRef.refId(), index, direction));
        }

        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            return service.removeSelection(resultSetRef.GetSessionId(), resultSetRef.refId(), indexRanges);
        }
    }
}
