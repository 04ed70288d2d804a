/*
 * Gives API access to the filters held by the filter SOAP service: creating unsaved filters,
 * fetching or removing one by id, and selecting all filters or those of a list context, optionally
 * ordered. The service proxy is looked up once in the constructor and shared by every call. The
 * select methods wrap the service's result set data in a DelegateBOResultSet with this manager as
 * its delegate, and fetchBOs and removeBOs forward that result set's remote reference to the
 * service. In Get, Remove and the select methods a SoapException is passed to sc.notify and null
 * or false is returned.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Filter;
using Com.Zaltetia.Xpro.Api.List;
using System.Data;
using System.Xml.Serialization;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplFilter
{
    /// <summary> Implementation of the FilterManager interface.
    /// </summary>
    internal class FilterManagerImpl : FilterManager, BOResultSetDelegate
    {
        protected SessionContext sc;
        protected Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap service;
        public FilterManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap)sc.getService("FilterService");
        }
        [ComVisibleAttribute(true)]

        public Filter CreateFilter(ListContext listContext)
        {
            // No service call is made; the filter's data reaches the service only through its
            // CommitUpdate, and setting the list context id flags that attribute as changed. A
            // null listContext throws NullReferenceException.
            FilterImpl filterImpl = new FilterImpl(sc, new Com.Zaltetia.Xpro.Apiservice.Filter.FilterData());
            filterImpl.UpdateListContextId(listContext.GetId());
            return filterImpl;
        }
        [ComVisibleAttribute(true)]
        public BusinessObject Get(int id)
        {
            try
            {
                // A null result from the service becomes DataException instead of being returned.
                Filter t = FilterImpl.convert(sc, service.get(sc.createCxt(), id));
                if (t == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("filter deleted");
                }
                return t;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public bool Remove(int id)
        {
            try
            {
                // The service's bool is returned as is; false also follows a SoapException handled
                // by sc.notify.
                return service.remove(sc.createCxt(), id);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return false;
            }
        }
        [ComVisibleAttribute(true)]
        public BOResultSet SelectAll()
        {
            try
            {
                // Passes 0 where Select passes the list context's id, and -1 for both the order
                // attribute and the order type, where the ordered overload passes the enum values.
                Com.Zaltetia.Xpro.Apiservice.Filter.ResultSetData dataHolder =
                    service.select(sc.createCxt(), 0, -1, -1);
                // This manager is passed as the delegate whose fetchBOs and removeBOs serve the
                // result set, together with the remote reference id and the size the service
                // reported.
                return new DelegateBOResultSet(
                    sc,
                    this,
                    dataHolder.remoteRefId,
                    dataHolder.size,
                    FilterImpl.convert(sc, dataHolder.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public BOResultSet Select(ListContext listContext)
        {
            try
            {
                Com.Zaltetia.Xpro.Apiservice.Filter.ResultSetData dataHolder =
                    service.select(sc.createCxt(), listContext.GetId(), -1, -1);
                return new DelegateBOResultSet(
                   sc,
                   this,
                   dataHolder.remoteRefId,
                   dataHolder.size,
                   FilterImpl.convert(sc, dataHolder.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]

        public BOResultSet Select(ListContext listContext, Com.Zaltetia.Xpro.Api.Filter.FilterAttribute orderAttribute, Order orderType)
        {
            try
            {
                // The enum members are sent by their int values, so their numbering has to match
                // the service's.
                Com.Zaltetia.Xpro.Apiservice.Filter.ResultSetData dataHolder =
                    service.select(sc.createCxt(), listContext.GetId(), (int)orderAttribute,
                                   (int)orderType);

                var filters = FilterImpl.convert(sc, dataHolder.data);

                return new DelegateBOResultSet(
                   sc,
                   this,
                   dataHolder.remoteRefId,
                   dataHolder.size,
                   filters);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            // Service exceptions are not caught here; the index ranges go to the service unchanged
            // and its int result is returned.
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }
        [ComVisibleAttribute(true)]
        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // The reference is cast to SessionContext to build the filter objects, so a RemoteRef
            // that is not a SessionContext throws InvalidCastException; index and direction pass
            // to the service unchanged.
            return FilterImpl.convert((SessionContext)resultSetRef, service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }
    }
}
