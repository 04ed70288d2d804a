/*
 * Looks up, lists, creates and removes approvers through the approver SOAP service taken from the
 * session context. Select and SelectAll wrap the service's ResultSetData in a DelegateBOResultSet
 * that receives this manager as its delegate, and fetchBOs and removeBOs act on such a remote
 * result set by its reference id. Lookups and removals hand SOAP faults to the session context,
 * then return null or false.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Approval;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Apiservice.Approver;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplApprover
{
    internal class ApproverManagerImpl : ApproverManager, BOManager, BOResultSetDelegate
    {
        private SessionContext sc;
        private ApproverServiceSoap service;

        public ApproverManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (ApproverServiceSoap) sc.getService("ApproverService");
        }

        public BOResultSet Select(ListContext listContext)
        {
            try
            {
                ResultSetData result = service.selectApprover(sc.createCxt(), listContext.GetId());

                // The result set gets this manager as delegate plus the remote reference id, total
                // size and the records already returned; null entries in result.data stay null
                // after convert.
                return new DelegateBOResultSet(sc, this, result.remoteRefId, result.size,
                    ApproverImpl.convert(sc, result.data));
            }
            catch (SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        public BusinessObject Get(int id)
        {
            try
            {
                Approver result = ApproverImpl.convert(sc, service.get(sc.createCxt(), id));
                if (result == null)
                {
                    // A missing approver becomes a DataException rather than a null return; null
                    // comes back only after a SoapException.
                    throw new DataException("approver mail deleted");
                }

                return result;
            }
            catch (SoapException e)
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
            catch (SoapException e)
            {
                sc.notify(e);
                return false;
            }
        }

        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // Unlike the other calls, this one has no SoapException handler; the cast also
            // requires resultSetRef to be a SessionContext at runtime, or it throws
            // InvalidCastException.
            return ApproverImpl.convert((SessionContext) resultSetRef,
                service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }

        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }

        public Approver CreateApprover()
        {
            ApproverData approverData = new ApproverData();
            // Id 0 marks a record not yet stored; listIds starts as an empty array so
            // CommitUpdate's null check passes for it.
            approverData.id =  0 ; // newly created
            approverData.listIds = new int[0];

            return new ApproverImpl(sc, approverData);
        }

        //LEGACY LIST API
        public BOResultSet SelectAll()
        {
            try
            {
                ResultSetData result = service.selectAll(sc.createCxt());

                return new DelegateBOResultSet(sc, this, result.remoteRefId, result.size,
                    ApproverImpl.convert(sc, result.data));
            }
            catch (SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
    }
}
