/*
 * Pages mailing rows from a server-side result set. The first rows arrive with the ResultSetData
 * and are converted through the session. Later fetches and removals go to the mailing service
 * using the result set's remote id.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

	using Com.Zaltetia.Xpro.Api;
	using Com.Zaltetia.Xpro.ApiImpl.Core;
	using Com.Zaltetia.Xpro.Apiservice.Mailing5;

	internal class MailingResultSet : AbstractBOResultSet {

		protected Mailing5ServiceSoap service;

		public MailingResultSet(SessionContext sc, ResultSetData resultSet)
			: base(sc, resultSet.remoteRefId, resultSet.size, MailingImpl.convert(sc, resultSet.data)) {
			service = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
		}

		protected override int removeBOs(TInteger[] indexRanges) {
			return service.removeBOs(_createCxt(), _refId(), indexRanges);
		}

		protected override BusinessObject[] fetchBOs(int index, int direction) {
			return MailingImpl.convert(_remoteRef(), service.fetchBOs(_createCxt(), _refId(), index, direction));
		}
	}
}
