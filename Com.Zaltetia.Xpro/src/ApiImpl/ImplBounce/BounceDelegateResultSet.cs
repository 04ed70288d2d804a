/*
 * Result set of bounces that turns raw BounceData from the bounce service into Bounce objects,
 * both for the first chunk delivered with the select and for each later fetch. The requested
 * attributes are mapped to getters once, and that same table is shared by every Bounce built from
 * this result set.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Bounce;
using Com.Zaltetia.Xpro.ApiImpl.Core;

using Com.Zaltetia.Xpro.Apiservice.Bounce;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplBounce
{
	/// <summary>
	/// Implementation.
	/// </summary>
    internal class BounceDelegateResultSet : DelegateBOResultSet 
	{
        private System.Collections.Hashtable attrGetterMapping;
        private Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc;
        private SessionContext sc;
        private BounceManagerImpl bm;

		/// <summary>
		/// Constructor.
		/// </summary>
        public BounceDelegateResultSet(SessionContext sc, BOResultSetDelegate delegateObj, ResultSetData rs, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
            : base(sc, delegateObj, rs.remoteRefId,rs.size, null)
		{
            // The delegate must be a BounceManagerImpl; its fetchBounces is used here because its
            // fetchBOs throws.
            bm = (BounceManagerImpl) delegateObj;
			attrGetterMapping = new System.Collections.Hashtable(); 
            this.rc = rc;
            this.sc = sc;
            if(attrs!=null)
            {
                for(int i=0;i<attrs.Length;i++)
                {
                    AttrGetter ag = AttrGetter.create(attrs[i]);
                    // typedIndices is read in the same order as attrs, which matches the order of
                    // the attribute ids sent with the select.
                    ag.typedIndex = rs.typedIndices[i];
                    attrGetterMapping.Add(attrs[i],ag);
                }
            }
            
            // The base constructor was given a null first chunk; the converted first chunk is
            // placed at position 0 here instead.
            buffer.setBuffer(0,(object []) convert(rs.data));

        }
	
		public Com.Zaltetia.Xpro.Api.BusinessObject[] convert(BounceData[] data) {
            
			// Null or empty input gives an empty array, and a null entry leaves a null slot at the
			// same position.
			if (data == null || data.Length == 0) return new BounceImpl[0];

			Com.Zaltetia.Xpro.Api.Bounce.Bounce[] bm = new Com.Zaltetia.Xpro.Api.Bounce.Bounce[data.Length];
			for (int i = 0; i < bm.Length; i++) {
				if(data[i] != null) {
                    bm[i] = new BounceImpl(sc,data[i],rc,attrGetterMapping);
				}
			}
			return bm;
		}
        /// <summary>
        /// convert function for pagecursors
        /// </summary>
        /// <param name="direction">fetch direction</param>
        /// <param name="index">fetch index</param>
        /// <returns></returns>
        protected override Com.Zaltetia.Xpro.Api.BusinessObject [] fetchBOs(int index, int direction)
        {
            
            return convert(bm.fetchBounces(_remoteRef(),index,direction));
        }

    }
}
