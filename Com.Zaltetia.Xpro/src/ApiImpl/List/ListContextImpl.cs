/*
 * Wraps one list's ListData and talks to the list service using the session id. Name, description
 * and filter statement are changed locally and flagged in changedAttrs, and CommitUpdate sends
 * data with those flags. Feature switches go to the server at once and take over only the feature
 * arrays of its answer. Properties are reached through a new PropertyContext for this list id on
 * each call, and the list size is fetched from the server on each request. convert builds the
 * filter or standard subclass depending on listType.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.ApiImpl.Property;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Apiservice.Property;

namespace Com.Zaltetia.Xpro.ApiImpl.List
{
    /// <summary>
    /// A list context over its ListData. Name, description and filter statement changes stay local
    /// until CommitUpdate sends them with their change flags (indexed by ListContextAttribute);
    /// features and properties are changed on the server at once.
    /// </summary>
    internal class ListContextImpl : ListContext, BusinessObject
    {
        /// <summary>ListData.listType of a standard and of a filter list.</summary>
        internal const int STANDARD_LIST_TYPE = 1;
        /// <summary>
        /// The listType value that convert maps to FilterListContextImpl; every other value gives a
        /// StandardListContextImpl.
        /// </summary>
        internal const int FILTER_LIST_TYPE = 2;

        /// <summary>
        /// Size of both flag arrays; each ListContextAttribute value used as an index must be below
        /// 5.
        /// </summary>
        private const int MAX_ATTRIBUTES = 5;

        protected SessionContext sc;

        protected ListServiceSoap service;

        protected ListData data;

        /// <summary>
        /// Set by the three setters and reset after a CommitUpdate that returns without an
        /// exception report, and after each Reload.
        /// </summary>
        protected bool[] changedAttrs = new bool[MAX_ATTRIBUTES];

        public ListContextImpl(SessionContext sc, ListData data)
        {
            this.sc = sc;
            this.data = data;
            service = (ListServiceSoap) sc.getService("ListService");
        }

        public int GetId() { return data.id; }

        /// <summary>
        /// Name is stored and returned as a plain string, while description and filter statement
        /// pass through TConvert.
        /// </summary>
        public string GetName() { return data.name; }

        public string GetDescription() { return TConvert.convert(data.description); }

        public TDatetime GetCreationDatetime() { return data.creationDatetime; }

        public string GetFilterStmt() { return TConvert.convert(data.filterStmt); }

        public void UpdateName(string name)
        {
            changedAttrs[(int) ListContextAttribute.NAME] = true;
            data.name = name;
        }

        public void UpdateDescription(string desc)
        {
            changedAttrs[(int) ListContextAttribute.DESCRIPTION] = true;
            data.description = TConvert.convert(desc);
        }

        public void UpdateFilterStmt(string filterStmt)
        {
            changedAttrs[(int) ListContextAttribute.FILTER_STMT] = true;
            data.filterStmt = TConvert.convert(filterStmt);
        }

        public void CommitUpdate()
        {
            try {
                // Unlike the mailing service, this service is called with the session id rather
                // than a call context.
                ListDataHolder holder = service.update(sc.GetSessionId(), data, TConvert.convertArray(changedAttrs));
                // The server's error is checked before its value is taken, so after an
                // UpdateException the local data and flags stay and can be committed again.
                if (holder.excDesc != null)
                    throw new UpdateException(holder.excDesc.type, holder.excDesc.source, holder.excDesc.msg);
                data = holder.value;
                // The flags are cleared before the null check, so if the list was deleted the
                // DataException is thrown with data already null and no flags set.
                changedAttrs = new bool[MAX_ATTRIBUTES];
                if (data == null)
                    throw new DataException("list context deleted");
            } catch (SoapException e) {
                sc.notify(e);
            }
        }

        public void Reload()
        {
            try {
                // A null answer replaces data before DataException is thrown, and the flags are
                // cleared either way.
                data = service.get(sc.GetSessionId(), data.id);
                changedAttrs = new bool[MAX_ATTRIBUTES];
                if (data == null)
                    throw new DataException("list context deleted");
            } catch (SoapException e) {
                sc.notify(e);
            }
        }

        public bool IsFeatureEnabled(Features featureId)
        {
            // The two arrays are parallel and read only up to the shorter one; the first matching
            // id wins. For example, ids [3, 7] with enabled [true, false] give false for feature
            // 7, and an unlisted feature gives false.
            if (data.featureIds != null && data.featureEnabled != null)
                for (int i = 0; i < data.featureIds.Length && i < data.featureEnabled.Length; i++)
                    if (data.featureIds[i].value == (int) featureId)
                        return data.featureEnabled[i].value;
            return false;
        }

        public bool EnableFeature(Features featureId) { return setFeatureEnabled(featureId, true); }

        public bool DisableFeature(Features featureId) { return setFeatureEnabled(featureId, false); }

        /// <summary>
        /// Switches the feature on the server; the feature state the server returns is taken over,
        /// uncommitted local changes are kept.
        /// </summary>
        protected bool setFeatureEnabled(Features featureId, bool enabled)
        {
            // The whole data is not replaced, so pending name, description or filter edits and
            // their flags survive the switch. The server's result is returned even when it sends
            // no list data.
            try {
                FeatureResult res = service.setFeatureEnabled(sc.GetSessionId(), data.id, (int) featureId, enabled);
                if (res.excDesc != null)
                    throw new UpdateException(res.excDesc.type, res.excDesc.source, res.excDesc.msg);
                if (res.listData != null) {
                    data.featureIds = res.listData.featureIds;
                    data.featureEnabled = res.listData.featureEnabled;
                }
                return res.result;
            } catch (SoapException e) {
                sc.notify(e);
                return false;
            }
        }

        /// <summary>Returns null when the list has no property of that name.</summary>
        public Com.Zaltetia.Xpro.Api.Property.Property FindProperty(string propertyName)
        {
            // The PropertyImpl receives the same context that found the property.
            PropertyContext context = new PropertyContext(sc, data.id);
            PropertyData pd = context.findByName(propertyName);
            return pd == null ? null : new PropertyImpl(context, pd);
        }

        public BOResultSet SelectProperties()
        {
            return new PropertyContext(sc, data.id).selectAll();
        }

        public ListSize GetListSize() { return GetListSize(false); }

        public ListSize GetListSize(bool computeNew)
        {
            try {
                // With computeNew false the server may answer with a size it already has; the
                // creation date tells when that size was computed.
                ListSizeDTO dto = service.getListSizeRequest(sc.GetSessionId(), data.id, computeNew);
                // Server-side errors become a plain APIException here rather than an
                // UpdateException or a DataException.
                if (dto.excDesc != null)
                    throw new APIException(dto.excDesc.msg);
                return new ListSizeImpl(dto.size, dto.creationDatetime);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public static ListContext convert(SessionContext sc, ListData data)
        {
            // For example, listType 2 gives a FilterListContextImpl, while 1 or any other value
            // gives a StandardListContextImpl; a null data gives null.
            if (data == null)
                return null;
            if (data.listType == FILTER_LIST_TYPE)
                return new FilterListContextImpl(sc, data);
            return new StandardListContextImpl(sc, data);
        }

        public static BusinessObject[] convert(SessionContext sc, ListData[] data)
        {
            if (data == null)
                return new BusinessObject[0];
            BusinessObject[] res = new BusinessObject[data.Length];
            for (int i = 0; i < res.Length; i++)
                res[i] = convert(sc, data[i]);
            return res;
        }
    }

    /// <summary>
    /// Adds no members; it exists so that a standard list also implements StandardListContext.
    /// </summary>
    internal class StandardListContextImpl : ListContextImpl, StandardListContext
    {
        public StandardListContextImpl(SessionContext sc, ListData data) : base(sc, data) { }
    }

    /// <summary>
    /// Adds no members; it exists so that a filter list also implements FilterListContext.
    /// </summary>
    internal class FilterListContextImpl : ListContextImpl, FilterListContext
    {
        public FilterListContextImpl(SessionContext sc, ListData data) : base(sc, data) { }
    }

    /// <summary>
    /// A snapshot of one getListSizeRequest answer; it does not refresh itself.
    /// </summary>
    internal class ListSizeImpl : ListSize
    {
        private readonly int size;
        private readonly TDatetime creationDate;

        public ListSizeImpl(int size, TDatetime creationDate)
        {
            this.size = size;
            this.creationDate = creationDate;
        }

        public int GetSize() { return size; }

        public TDatetime GetCreationDate() { return creationDate; }
    }
}
