/*
 * Gives access to the blacklist entries held by the remote SOAP service: get by id or pattern,
 * remove, create a new unsaved entry, and run selections. Each service call takes a fresh call
 * context from the session, and SOAP faults are passed to the session's notify, after which the
 * method returns null or false. Each selection builds a DelegateBOResultSet from the first batch
 * of records, a remote reference id and the total size. That result set later calls back into
 * removeBOs and fetchBOs with the reference, to delete chosen rows or load further batches.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Blacklist;
using Com.Zaltetia.Xpro.Apiservice.Blacklist;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Blacklist
{
    internal class BlacklistManagerImpl : BlacklistManager, BOManager, BOResultSetDelegate
    {
        protected SessionContext sc;
        /// <summary>
        /// Looked up once at construction and reused by every call.
        /// </summary>
        protected BlacklistServiceSoap service;

        public BlacklistManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (BlacklistServiceSoap)sc.getService("BlacklistService");
        }

        /// <summary>
        /// The new entry wraps an empty record and is not sent to the service here.
        /// </summary>
        public BlacklistEntry CreateBlacklistEntry()
        {
            return new BlacklistEntryImpl(sc, new BlacklistData());
        }

        // ---- BOManager ----------------------------------------------

        public BusinessObject Get(int id)
        {
            try
            {
                // convert yields null when the service returns no record, which becomes a
                // DataException; that exception is not caught below and reaches the caller.
                BlacklistEntry rbe = BlacklistEntryImpl.convert(sc, service.get(sc.createCxt(), id));
                if (rbe == null)
                    throw new DataException("blacklist entry deleted");
                return rbe;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        public bool Remove(int id)
        {
            try
            {
                return service.remove(sc.createCxt(), id);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return false;
            }
        }

        public BOResultSet SelectAll()
        {
            try
            {
                // Passes -1 for both the order attribute and the order type, where the ordered
                // overload passes the enum values cast to int.
                ResultSetData rsd = service.selectAll(sc.createCxt(), -1, -1);
                return new DelegateBOResultSet(sc, this, rsd.remoteRefId, rsd.size,
                    BlacklistEntryImpl.convert(sc, rsd.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        public BOResultSet SelectAll(BlacklistEntryAttribute orderAttribute, Order orderType)
        {
            try
            {
                ResultSetData rsd = service.selectAll(sc.createCxt(), (int)orderAttribute, (int)orderType);
                return new DelegateBOResultSet(sc, this, rsd.remoteRefId, rsd.size,
                    BlacklistEntryImpl.convert(sc, rsd.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        // ---- BlacklistManager ---------------------------------------

        // Search methods

        public BlacklistEntry FindByPattern(string pattern)
        {
            try
            {
                // No match gives null through convert, with no exception, unlike Get.
                return BlacklistEntryImpl.convert(sc, service.findByPattern(sc.createCxt(), pattern));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        // ---- BOResultSetDelegate ------------------------------------

        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            // These two callbacks have no try block, so SOAP faults reach the result set that
            // called them rather than sc.notify; the call context comes from the result set's
            // reference, not from sc.
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }

        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // The reference is cast to SessionContext for the new entries, so the RemoteRef passed
            // in must also be a SessionContext, or the cast throws InvalidCastException.
            return BlacklistEntryImpl.convert((SessionContext)resultSetRef,
                service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction)
                );
        }

        public BOResultSet SelectAfter(TDatetime searchDate)
        {
            try
            {
                // Works like SelectAll: the first batch is converted now, and later rows are
                // loaded through fetchBOs.
                ResultSetData data = service.selectAfter(sc.createCxt(), searchDate);
                return new DelegateBOResultSet(sc, this, data.remoteRefId, data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        public BOResultSet SelectBefore(TDatetime searchDate)
        {
            try
            {
                ResultSetData data = service.selectBefore(sc.createCxt(), searchDate);
                return new DelegateBOResultSet(sc, this, data.remoteRefId, data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        public BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate)
        {
            try
            {
                ResultSetData data = service.selectBetween(sc.createCxt(), startDate, stopDate);
                return new DelegateBOResultSet(sc, this, data.remoteRefId, data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

    }
}
