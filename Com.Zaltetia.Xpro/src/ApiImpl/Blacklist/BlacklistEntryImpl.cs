/*
 * Wraps a blacklist record received from the remote SOAP service as a client-side business object.
 * Getters read the held record, while each update method changes it locally and marks the touched
 * attribute in a flag array. CommitUpdate sends the record and those flags to the service and
 * replaces the record with the one returned. Reload fetches the record again by id, which discards
 * local edits. SOAP faults in both calls go to the session context's notify instead of reaching
 * the caller.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Blacklist;
using Com.Zaltetia.Xpro.Apiservice.Blacklist;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Blacklist
{
    internal class BlacklistEntryImpl : BlacklistEntry, BusinessObject
    {
        private const int MAX_ATTRIBUTES = 3;

        protected SessionContext sc;
        protected BlacklistData data;
        /// <summary>
        /// Null until the first update, so a commit with no edits sends no flag array; it is
        /// indexed by the attribute's numeric value, which must be below MAX_ATTRIBUTES.
        /// </summary>
        protected bool[] changedAttrs;

        public BlacklistEntryImpl(SessionContext sc, BlacklistData data)
        {
            this.sc = sc;
            this.data = data;
        }

        // ---- BusinessObject -----------------------------------------

        public int GetId()
        {
            return data.id;
        }

        // Access methods

        public string GetPattern()
        {
            return data.pattern;
        }

        public string GetDescription()
        {
            return TConvert.convert(data.description);
        }

        public int GetHitCount()
        {
            return data.hitCount;
        }

        // Update methods

        public void UpdatePattern(string pattern)
        {
            writeAccess(BlacklistEntryAttribute.ATTRIBUTE_PATTERN);
            data.pattern = pattern;
        }

        public void UpdateDescription(string desc)
        {
            writeAccess(BlacklistEntryAttribute.ATTRIBUTE_DESCRIPTION);
            data.description = TConvert.convert(desc);
        }

        public void CommitUpdate()
        {
            try
            {
                BlacklistServiceSoap service = (BlacklistServiceSoap)sc.getService("BlacklistService");
                BlacklistDataHolder holder = service.update(sc.createCxt(), data,
                    TConvert.convertArray(changedAttrs));
                // A server-side failure comes back as a description in the holder, not as a SOAP
                // fault; it is rethrown before data or the flags change, so the local edits
                // survive for another commit.
                if (holder.excDesc != null)
                    throw new UpdateException(holder.excDesc.type, holder.excDesc.source, holder.excDesc.msg);
                data = holder.value;
                changedAttrs = null;
                // A null record back means the entry no longer exists on the server; the
                // DataException is not a SoapException, so it reaches the caller.
                if (data == null)
                    throw new DataException("blacklist entry deleted");
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
            }
        }

        public void Reload()
        {
            try
            {
                BlacklistServiceSoap service = (BlacklistServiceSoap)sc.getService("BlacklistService");
                data = service.get(sc.createCxt(), data.id);
                changedAttrs = null;
                if (data == null)
                    throw new DataException("blacklist entry deleted");
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
            }
        }

        // ---- special package methods --------------------------------

        protected void writeAccess(BlacklistEntryAttribute attrIndex)
        {
            // Created lazily on the first change and cleared again after a commit or reload.
            if (changedAttrs == null)
                changedAttrs = new bool[MAX_ATTRIBUTES];
            changedAttrs[(int)attrIndex] = true;
        }

        public static BlacklistEntry convert(SessionContext sc, BlacklistData data)
        {
            if (data == null)
                return null;
            return new BlacklistEntryImpl(sc, data);
        }

        /// <summary>
        /// Null or empty input gives an empty array, never null; null records leave null slots at
        /// the same index, so the output length always equals the input length.
        /// </summary>
        public static BlacklistEntry[] convert(SessionContext sc, BlacklistData[] data)
        {
            if (data == null
                || data.Length == 0)
                return new BlacklistEntry[0];
            BlacklistEntry[] res = new BlacklistEntry[data.Length];
            for (int i = 0; i < res.Length; i++)
                if (data[i] != null)
                    res[i] = new BlacklistEntryImpl(sc, data[i]);
            return res;
        }
    }

}
