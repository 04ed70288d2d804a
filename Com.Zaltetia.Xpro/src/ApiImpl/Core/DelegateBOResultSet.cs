/*
 * Forwards the abstract result set's remove and fetch operations to a delegate, passing along this
 * result set's remote reference so that one delegate can serve many result sets.
 */
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl.Core {
    internal class DelegateBOResultSet : AbstractBOResultSet   
    {
        
        /// <summary>
        /// Receives every remove call and every fetch call, unless a subclass overrides fetchBOs.
        /// </summary>
        BOResultSetDelegate delegateObj;
        public DelegateBOResultSet(SessionContext sc, BOResultSetDelegate delegateObj, string remoteRefId, int size, Com.Zaltetia.Xpro.Api.BusinessObject [] firstChunk) : base (sc,remoteRefId,size,firstChunk) 
        {
            this.delegateObj = delegateObj;
        }
        protected override int removeBOs(Com.Zaltetia.Xpro.Api.TInteger[] indexRanges)
        {
            return delegateObj.removeBOs(_remoteRef(),indexRanges);
        }
        
        protected override BusinessObject[] fetchBOs(int index, int direction)
        {
            return delegateObj.fetchBOs(_remoteRef(),index,direction);
        }
    }  
}
