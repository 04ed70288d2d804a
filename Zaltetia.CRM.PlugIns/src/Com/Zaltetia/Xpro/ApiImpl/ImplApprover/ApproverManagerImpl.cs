/*
 * Entry point for approver queries: it selects, fetches, creates and removes approvers through the
 * approver SOAP service taken from the session context. Select and SelectAll wrap the server's
 * first batch, remote reference id and total size in a DelegateBOResultSet and pass this manager
 * as its delegate. The delegate's fetchBOs and removeBOs address that server-side result set by
 * its reference id. Select, Get and SelectAll report SOAP failures through the session context and
 * return null; Remove returns false.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplApprover
{
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Approval;
    using Com.Zaltetia.Xpro.Api.List;
    using Com.Zaltetia.Xpro.Apiservice.Approver;
    using Com.Zaltetia.Xpro.ApiImpl.Core;
    using System.Runtime.InteropServices;
    using System.Web.Services.Protocols;

    internal class ApproverManagerImpl : ApproverManager, BOManager, BOResultSetDelegate
    {
        private ApproverServiceSoap service;
        private SessionContext sc;

        public ApproverManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            this.service = (ApproverServiceSoap) sc.getService("ApproverService");
        }

        [ComVisible(true)]
        public BOResultSet Select(ListContext listContext)
        {
            try
            {
                ResultSetData resultSetData = this.service.selectApprover(this.sc.createCxt(), listContext.GetId());
                // The batch is converted with ApproverImpl.convert, so a null or empty data array
                // becomes an empty wrapper array.
                return new DelegateBOResultSet(this.sc, this, resultSetData.remoteRefId, resultSetData.size, ApproverImpl.convert(this.sc, resultSetData.data));
            }
            catch (SoapException exception)
            {
                this.sc.notify(exception);
                return null;
            }
        }

        [ComVisible(true)]
        public BusinessObject Get(int id)
        {
            try
            {
                Approver approver = ApproverImpl.convert(this.sc, this.service.get(this.sc.createCxt(), id));
                // convert yields null when the service returns no record, so an unknown or deleted
                // id throws here instead of returning null.
                if (approver == null)
                {
                    throw new DataException("approver mail deleted");
                }
                return approver;
            }
            catch (SoapException exception)
            {
                this.sc.notify(exception);
                return null;
            }
        }

        [ComVisible(true)]
        public bool Remove(int id)
        {
            try
            {
                // The service's answer is passed through. False is also returned after a reported
                // SOAP failure, so the caller cannot tell the two cases apart.
                return this.service.remove(this.sc.createCxt(), id);
            }
            catch (SoapException exception)
            {
                this.sc.notify(exception);
                return false;
            }
        }

        [ComVisible(true)]
        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // Unlike Select, Get and Remove, fetchBOs and removeBOs have no SoapException handler,
            // so service failures reach the caller.
            return ApproverImpl.convert((SessionContext) resultSetRef, this.service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }

        [ComVisible(true)]
        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            // Returns the number the service reports for removing the given index ranges from the
            // remote result set.
            return this.service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }

        [ComVisible(true)]
        public Approver CreateApprover()
        {
            // Only id and an empty list array are set; name, email and comment stay null.
            // CommitUpdate therefore rejects the object until all three are filled in through the
            // Update methods.
            ApproverData approverData = new ApproverData {
                id = 0,
                listIds = new int[0]
            };
            return new ApproverImpl(this.sc, approverData);
        }

        [ComVisible(true)]
        public BOResultSet SelectAll()
        {
            try
            {
                ResultSetData resultSetData = this.service.selectAll(this.sc.createCxt());
                return new DelegateBOResultSet(this.sc, this, resultSetData.remoteRefId, resultSetData.size, ApproverImpl.convert(this.sc, resultSetData.data));
            }
            catch (SoapException exception)
            {
                this.sc.notify(exception);
                return null;
            }
        }
    }
}
