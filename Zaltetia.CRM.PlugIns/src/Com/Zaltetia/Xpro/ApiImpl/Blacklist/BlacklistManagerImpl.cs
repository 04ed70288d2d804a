/*
 * Exposes blacklist entries to COM callers by forwarding each operation to the blacklist SOAP
 * service and wrapping the returned BlacklistData in BlacklistEntryImpl objects. The service proxy
 * is looked up once in the constructor and shared by every method, while each call builds a fresh
 * context with sc.createCxt(). The select methods pass the remote reference id, size and converted
 * rows to a DelegateBOResultSet with this manager as its delegate, so that result set calls back
 * into fetchBOs and removeBOs. The public methods pass a SoapException to sc.notify and return
 * null or false if notify returns.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api.Blacklist;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Blacklist;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Blacklist
{
    internal class BlacklistManagerImpl:Api.Blacklist.BlacklistManager, Api.BOManager, BOResultSetDelegate
	{
		
		protected SessionContext sc;
		protected Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap service;
		
		public BlacklistManagerImpl(SessionContext sc)
		{
			this.sc = sc;
			// The cast requires the object registered as BlacklistService to implement
			// BlacklistServiceSoap; otherwise construction fails with InvalidCastException.
			service = (Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap)sc.getService("BlacklistService");
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.createBlacklistEntry()">
		/// </seealso>
		[ComVisible(true)]
        public Api.Blacklist.BlacklistEntry CreateBlacklistEntry()
		{
			// Nothing is sent to the service here; the empty data reaches the server only when the
			// caller sets fields and calls CommitUpdate on the returned entry.
			return new BlacklistEntryImpl(sc, new Apiservice.Blacklist.BlacklistData());
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.get(int)">
		/// </seealso>
		[ComVisible(true)]
        public Api.BusinessObject Get(int id)
		{
			try
			{
                Api.BusinessObject obj = (Api.BusinessObject)BlacklistEntryImpl.convert(sc, service.@get(sc.createCxt(), id));
				// BlacklistEntryImpl.convert returns null when the service returns null for the
				// id, so an unknown or removed id ends here and not in a null entry.
				if (obj == null)
				{
					throw new DataException("blacklist entry deleted");
				}
				return obj;
			}
			catch (SoapException se)
			{
				sc.notify(se);
			}
			// Reached only if sc.notify returns instead of throwing.
			return null;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.remove(int)">
		/// </seealso>
		[ComVisible(true)]
        public bool Remove(int id)
		{
			try
			{
                return service.@remove(sc.createCxt(), id);
			}
			catch (SoapException se)
			{
				sc.notify(se);
                return false;
            }
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.selectAll()">
		/// </seealso>
        [ComVisible(true)]
        public BOResultSet SelectAll()
		{
			try
			{
				// Passes -1 for both ordering arguments, where the other overload casts the enum
				// values.
				ResultSetData resultSetData = service.selectAll(sc.createCxt(), -1, -1);
				// The array overload of convert yields an empty array for null or empty data and
				// leaves null elements as null.
				return new DelegateBOResultSet(sc, this, resultSetData.remoteRefId, resultSetData.size, BlacklistEntryImpl.convert(sc, resultSetData.data));
			}
			catch (SoapException se)
			{
				sc.notify(se);
			}
			return null;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.selectAll(Api.blacklist.BlacklistEntryAttribute,Api.order)">
		/// </seealso>
        [ComVisible(true)]
        public BOResultSet SelectAll(BlacklistEntryAttribute orderAttribute, Api.Order orderType)
		{
			try
			{
				ResultSetData resultSetData = service.selectAll(sc.createCxt(), (int) orderAttribute, (int) orderType);
				return new DelegateBOResultSet(sc, this, resultSetData.remoteRefId, resultSetData.size, BlacklistEntryImpl.convert(sc, resultSetData.data));
			}
			catch (SoapException se)
			{
				sc.notify(se);
			}
			return null;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistManager.findByPattern(string)">
		/// </seealso>
        [ComVisible(true)]
        public BlacklistEntry FindByPattern(string pattern)
		{
			try
			{
				return BlacklistEntryImpl.convert(sc, service.findByPattern(sc.createCxt(), pattern));
			}
			catch (SoapException se)
			{
				sc.notify(se);
			}
			return null;
		}


        /// <seealso cref="Com.zaltetia.xpro.api.BOManager.removeBOs(Com.zaltetia.xpro.api.RemoteRef,Com.zaltetia.xpro.api.TInteger[])">
        /// </seealso>
        [ComVisible(true)]
        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            // This method and fetchBOs do not catch SoapException, so service failures reach the
            // result set that called them.
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }

        /// <seealso cref="Com.zaltetia.xpro.ApiImpl.Core.BOResultSetDelegate.fetchBOs(Com.zaltetia.xpro.api.RemoteRef, int, int)">
        /// </seealso>
        [ComVisible(true)]
        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // The cast means the RemoteRef passed in must also be a SessionContext at run time;
            // the new entries are bound to that context, not to sc.
            return BlacklistEntryImpl.convert((SessionContext)resultSetRef, service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }




        [ComVisible(true)]
        public Api.BOResultSet SelectAfter(Api.TDatetime searchDate)
        {
            try
            {
                // searchDate goes to the service unchanged, and the result is wrapped the same way
                // as in SelectAll.
                ResultSetData data = service.selectAfter(sc.createCxt(), searchDate);
                return new DelegateBOResultSet(
                    sc,
                    this,
                    data.remoteRefId,
                    data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (SoapException se)
            {
                sc.notify(se);
            }
            return null;
        }

        [ComVisible(true)]
        public Api.BOResultSet SelectBefore(Api.TDatetime searchDate)
        {
            try
            {
                ResultSetData data = service.selectBefore(sc.createCxt(), searchDate);
                return new DelegateBOResultSet(
                    sc,
                    this,
                    data.remoteRefId,
                    data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (SoapException se)
            {
                sc.notify(se);
            }
            return null;
        }

        [ComVisible(true)]
        public Api.BOResultSet SelectBetween(Api.TDatetime startDate, Api.TDatetime stopDate)
        {
            try
            {
                // Both dates go to the service as given; nothing here checks that startDate
                // precedes stopDate.
                ResultSetData data = service.selectBetween(sc.createCxt(), startDate, stopDate);
                return new DelegateBOResultSet(
                    sc,
                    this,
                    data.remoteRefId,
                    data.size,
                    BlacklistEntryImpl.convert(sc, data.data));
            }
            catch (SoapException se)
            {
                sc.notify(se);
            }
            return null;
        }
    }
}
