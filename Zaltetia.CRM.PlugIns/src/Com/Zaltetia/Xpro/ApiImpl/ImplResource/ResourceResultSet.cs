/*
 * Adapts a resource listing from the service to the shared result-set base class. The first page
 * is converted at construction, and later pages and removals go to the service under the listing's
 * remote reference id.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Resource;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Resource;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplResource {
	class ResourceResultSet : AbstractBOResultSet {

		protected ResourceServiceSoap service;
		
		public ResourceResultSet(SessionContext sc,
				ResultSetData resultSet) :base (
				sc, resultSet.remoteRefId, resultSet.size, 
				ResourceImpl.convert(sc, resultSet.data)) {
			this.service =
					(ResourceServiceSoap) sc.getService("ResourceService");
		}

		protected override int removeBOs(TInteger[] indexRanges) {
			return service.removeBOs(_sessionId(), _refId(), indexRanges);
		}
		
		protected override BusinessObject[] fetchBOs(int index, int direction) {
			return 
					ResourceImpl.convert(_remoteRef(), service.fetchBOs(
					_sessionId(), _refId(), index, direction));
		}
	}
}
