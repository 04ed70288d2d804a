/*
 * Wraps a filter transfer object from the filter SOAP service as an API Filter, reading values
 * from it and recording local edits until they are sent. Each Update method first flags its
 * attribute through writeAccess and then overwrites the field in data. CommitUpdate sends data
 * with those flags to the service and replaces data with the copy the service returns, while
 * Reload fetches a fresh copy by id. Both clear the flags, so edits are tracked only between one
 * commit or reload and the next. The static convert methods turn service data into Filter
 * instances.
 */
using Com.Zaltetia.Xpro.Api.Filter;
using TDatetime = Com.Zaltetia.Xpro.Api.TDatetime;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplFilter
{


    /// <summary> Implementation of the Filter interface.
    /// </summary>
    internal class FilterImpl : Filter
    {
        /// <summary>
        /// Session used to look up the filter service and to build the call context for each
        /// request.
        /// </summary>
        protected SessionContext sc;
        protected Com.Zaltetia.Xpro.Apiservice.Filter.FilterData data;
        /// <summary>
        /// One flag per filter attribute, indexed by the FilterAttribute value; null until the
        /// first update after construction, a commit or a reload.
        /// </summary>
        protected bool[] changedAttrs = null;
        /// <summary>
        /// Size of changedAttrs, so only attribute values 0 to 3 fit; a larger value throws
        /// IndexOutOfRangeException in writeAccess.
        /// </summary>
        private const int MAX_ATTRIBUTES = 4;
        public FilterImpl(SessionContext sc,
            Com.Zaltetia.Xpro.Apiservice.Filter.FilterData data)
        {
            this.sc = sc;
            this.data = data;
        }
        [ComVisibleAttribute(true)]
        public int GetId()
        {
            return data.id;
        }
        [ComVisibleAttribute(true)]
        public System.String GetName()
        {
            return TConvert.convert(data.name);
        }
        [ComVisibleAttribute(true)]
        public System.String GetStatement()
        {
            return TConvert.convert(data.stmt);
        }
        [ComVisibleAttribute(true)]
        public TDatetime GetCreationDatetime()
        {
            return data.creation;
        }
        [ComVisibleAttribute(true)]
        public void UpdateName(System.String name)
        {
            // The flag is set before the field so that the commit sends this attribute as changed;
            // the string goes through TConvert before it is stored.
            writeAccess(FilterAttribute.NAME);
            data.name = TConvert.convert(name);
        }
        [ComVisibleAttribute(true)]
        public void UpdateStatement(System.String statement)
        {
            writeAccess(FilterAttribute.STATEMENT);
            data.stmt = TConvert.convert(statement);
        }
        [ComVisibleAttribute(true)]
        public int GetListContextId()
        {
            return data.listContextId;
        }
        [ComVisibleAttribute(true)]
        public void UpdateListContextId(int listContextId)
        {
            writeAccess(FilterAttribute.LIST_CONTEXT_ID);
            data.listContextId = listContextId;
        }
        [ComVisibleAttribute(true)]
        public void CommitUpdate()
        {
            try
            {
                Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap service = (Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap)sc.getService("FilterService");
                // changedAttrs is null here when no Update method ran since construction or the
                // last commit or reload; TConvert.convertArray turns it into the form the service
                // call takes.
                Com.Zaltetia.Xpro.Apiservice.Filter.FilterDataHolder dataHolder =
                    service.update(sc.createCxt(), data, TConvert.convertArray(changedAttrs));
                // The service reports update errors inside the holder rather than as a fault; they
                // are rethrown as UpdateException with the same type, source and message, leaving
                // data and the flags as they were.
                if (dataHolder.excDesc != null)
                {
                    throw new Com.Zaltetia.Xpro.Api.UpdateException(
                        dataHolder.excDesc.type,
                        dataHolder.excDesc.source,
                        dataHolder.excDesc.msg);
                }
                // The service's copy replaces the local one and the flags are cleared before the
                // null check, so a null value ends in DataException.
                data = dataHolder.value;
                changedAttrs = null;
                if (data == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("blacklist entry deleted");
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                // A SoapException from the lookup or the call goes to sc.notify; if the call
                // failed, data and changedAttrs keep their earlier values.
                sc.notify(e);
            }
        }
        [ComVisibleAttribute(true)]
        public void Reload()
        {
            try
            {
                Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap service =
                    (Com.Zaltetia.Xpro.Apiservice.Filter.FilterServiceSoap)sc.getService("FilterService");
                // Fetches by the current id, so any edits not yet committed are discarded.
                data = service.get(sc.createCxt(), data.id);
                changedAttrs = null;
                if (data == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("blacklist entry deleted");
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
            }
        }
        protected void writeAccess(FilterAttribute attrIndex)
        {
            if (changedAttrs == null)
            {
                changedAttrs = new bool[MAX_ATTRIBUTES];
            }
            // Updating the same attribute twice leaves one true flag, so it is sent once.
            changedAttrs[(int)attrIndex] = true;
        }
        [ComVisibleAttribute(true)]
        public static Filter convert(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.Filter.FilterData data)
        {
            // Null service data maps to null, which the manager's Get turns into DataException.
            if (data == null)
            {
                return null;
            }
            else
            {
                return new FilterImpl(sc, data);
            }
        }
        [ComVisibleAttribute(true)]
        public static Filter[] convert(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.Filter.FilterData[] data)
        {
            // Null or empty input gives an empty array, never null; otherwise length and positions
            // are kept and null entries stay null, e.g. [a, null, b] becomes [FilterImpl, null,
            // FilterImpl].
            if (data == null || data.Length == 0)
            {
                return new Filter[0];
            }
            else
            {
                Filter[] v = new Filter[data.Length];
                for (int i = 0; i < v.Length; i++)
                {
                    if (data[i] != null)
                    {
                        v[i] = new FilterImpl(sc, data[i]);
                    }
                }
                return v;
            }
        }
    }
}
