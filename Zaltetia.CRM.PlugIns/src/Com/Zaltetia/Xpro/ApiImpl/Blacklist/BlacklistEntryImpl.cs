using System;
using System.Web.Services.Protocols;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Blacklist
{

    /// <summary>
    /// Client wrapper around one BlacklistData row. Setters record which attributes changed, and
    /// CommitUpdate sends that mask along with the data.
    /// </summary>
    internal class BlacklistEntryImpl : Com.Zaltetia.Xpro.Api.Blacklist.BlacklistEntry, Com.Zaltetia.Xpro.Api.BusinessObject
	{

        /// <summary>
        /// Size of the change mask. Every BlacklistEntryAttribute value cast to int must be below
        /// 3, or writeAccess throws IndexOutOfRangeException.
        /// </summary>
        private const int MAX_ATTRIBUTES = 3;
		
		protected SessionContext sc;
		protected Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistData data;
		
		/// <summary>
		/// Null means no pending changes. It is created on the first write and reset after a commit
		/// or reload.
		/// </summary>
		protected bool[] changedAttrs;
		
		public BlacklistEntryImpl(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistData data)
		{
			this.sc = sc;
			this.data = data;
		}

		/// <seealso cref="Api.BusinessObject.GetId()">
		/// </seealso>
		[ComVisible(true)]
        public int GetId()
		{
			return data.id;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistEntry.getPattern()">
		/// </seealso>
		[ComVisible(true)]
        public string GetPattern()
		{
			return data.pattern;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistEntry.getDescription()">
		/// </seealso>
		[ComVisible(true)]
        public System.String GetDescription()
		{
			return TConvert.convert(data.description);
		}
		
		/// <seealso cref="Api.blacklist.BlacklistEntry.getHitCount()">
		/// </seealso>
		[ComVisible(true)]
        public int GetHitCount()
		{
			return data.hitCount;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistEntry.updatePattern(string)">
		/// </seealso>
		[ComVisible(true)]
        public void UpdatePattern(string pattern)
		{
			writeAccess(Com.Zaltetia.Xpro.Api.Blacklist.BlacklistEntryAttribute.ATTRIBUTE_PATTERN);
			data.pattern = pattern;
		}
		
		/// <seealso cref="Api.blacklist.BlacklistEntry.updateDescription(string)">
		/// </seealso>
		[ComVisible(true)]
        public void UpdateDescription(System.String desc)
		{
			writeAccess(Com.Zaltetia.Xpro.Api.Blacklist.BlacklistEntryAttribute.ATTRIBUTE_DESCRIPTION);
			data.description = TConvert.convert(desc);
		}
		
		/// <seealso cref="Api.BusinessObject.commitUpdate()">
		/// </seealso>
		[ComVisible(true)]
        public void CommitUpdate()
		{
			try
			{
                Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap service = (Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap)sc.getService("BlacklistService");

                Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistDataHolder holder = service.update(sc.createCxt(), data, TConvert.convertArray(changedAttrs));
                // Server-side failures come back in excDesc rather than as a fault. The throw
                // happens before data and the mask are touched, so pending edits survive for a
                // retry.
                if (holder.excDesc != null)
				{
					throw new Com.Zaltetia.Xpro.Api.UpdateException(holder.excDesc.type, holder.excDesc.source, holder.excDesc.msg);
				}
				// The returned row replaces local state and clears the mask even when it is null.
				// A null row means the entry is gone and is reported as DataException.
				data = holder.value;
				changedAttrs = null;
				if (data == null)
				{
					throw new Com.Zaltetia.Xpro.Api.DataException("blacklist entry deleted");
				}
			}
			catch (SoapException se)
			{
				// SOAP faults go to the session's notify handler instead of propagating, and local
				// state is left as it was.
				sc.notify(se);
			}
		}
		
		/// <seealso cref="Api.BusinessObject.reload()">
		/// </seealso>
		[ComVisible(true)]
        public void Reload()
		{
			try
			{
                Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap service = (Com.Zaltetia.Xpro.Apiservice.Blacklist.BlacklistServiceSoap)sc.getService("BlacklistService");

                // Uses the current id, so reloading an entry that was never stored asks for id 0.
                // Pending edits are discarded.
                data = service.@get(sc.createCxt(), data.id);
				changedAttrs = null;
				if (data == null)
				{
					throw new Com.Zaltetia.Xpro.Api.DataException("blacklist entry deleted");
				}
			}
			catch (SoapException se)
			{
				sc.notify(se);
			}
		}
		
		protected void  writeAccess(Com.Zaltetia.Xpro.Api.Blacklist.BlacklistEntryAttribute attrIndex)
		{
			if (changedAttrs == null)
			{
				changedAttrs = new bool[MAX_ATTRIBUTES];
			}
			changedAttrs[(int)attrIndex] = true;
		}
		
		/// <summary> Converts a <code>BlacklistData</code> object to a BlacklistEntry
		/// object.
		/// 
		/// </summary>
		/// <param name="sc">the session context where the object is passed through
		/// </param>
		/// <param name="data">the object to be converted
		/// </param>
		/// <returns> the converted object
		/// 
		/// </returns>
		[ComVisible(true)]
        public static Api.Blacklist.BlacklistEntry convert(SessionContext sc, Apiservice.Blacklist.BlacklistData data)
		{
			if (data == null)
			{
				return null;
			}
			return new BlacklistEntryImpl(sc, data);
		}
		
		/// <summary> Converts an array of <code>BlacklistData</code> objects to an array
		/// of BlacklistEntry objects.
		/// 
		/// </summary>
		/// <param name="sc">the session context where the objects are passed through
		/// </param>
		/// <param name="data">the objects to be converted
		/// </param>
		/// <returns> the converted objects
		/// 
		/// </returns>
		[ComVisible(true)]
        public static Api.Blacklist.BlacklistEntry[] convert(SessionContext sc, Apiservice.Blacklist.BlacklistData[] data)
		{
			// Returns an empty array, never null, for null or empty input. Null elements stay
			// null, so the output keeps the input's length and positions.
			if (data == null || data.Length == 0)
			{
				return new Api.Blacklist.BlacklistEntry[0];
			}
			
			Api.Blacklist.BlacklistEntry[] ret = new Api.Blacklist.BlacklistEntry[data.Length];
			for (int i = 0; i < ret.Length; i++)
			{
				if (data[i] != null)
					ret[i] = new BlacklistEntryImpl(sc, data[i]);
			}
			return ret;
		}
	}
}
