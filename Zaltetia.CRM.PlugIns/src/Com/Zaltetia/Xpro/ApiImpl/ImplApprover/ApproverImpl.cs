/*
 * Wraps one approver record from the approver SOAP service so callers can read and edit it
 * locally, then push it to the server or refresh it. The constructor looks up the service from the
 * session context. The getters and Update methods only touch the in-memory record; nothing reaches
 * the server until CommitUpdate sends it. CommitUpdate and Reload replace the held record with
 * what the server returns, and SOAP failures from either are handed to the session context's
 * notify instead of being thrown. The static convert overloads turn service records into wrappers
 * for the manager class.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplApprover
{
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Approval;
    using Com.Zaltetia.Xpro.Apiservice.Approver;
    using System.Runtime.InteropServices;
    using System.Web.Services.Protocols;

    internal class ApproverImpl : Approver, BusinessObject
    {
        /// <summary>
        /// The current record. A successful commit or reload replaces the whole object, so
        /// references taken from it earlier, such as the array from GetLists, then point at the old
        /// record.
        /// </summary>
        private ApproverData data;
        private ApproverServiceSoap service;
        private SessionContext sc;

        public ApproverImpl(SessionContext sc, ApproverData approverData)
        {
            this.sc = sc;
            this.data = approverData;
            this.service = (ApproverServiceSoap) sc.getService("ApproverService");
        }

        [ComVisible(true)]
        public void CommitUpdate()
        {
            // Comment, email, listIds and name must all be non-null before the server is called. A
            // record from CreateApprover fails here until each one is set.
            if ((this.data.comment == null) || (this.data.email == null))
            {
                throw new UpdateException(-2, -1000, "Commiting wrong values");
            }
            if ((this.data.listIds == null) || (this.data.name == null))
            {
                throw new UpdateException(-2, -1000, "Commiting wrong values");
            }
            try
            {
                ApproverDataHolder holder = this.service.update(this.sc.createCxt(), this.data);
                // The returned exception descriptor is checked before the value, so a server-side
                // error wins even if a value also came back.
                if (holder.excDesc != null)
                {
                    throw new UpdateException(holder.excDesc.type, holder.excDesc.source, holder.excDesc.msg);
                }
                if (holder.value == null)
                {
                    throw new DataException("deleted object");
                }
                // The server's copy becomes local state only after both checks pass.
                this.data = holder.value;
            }
            catch (SoapException exception)
            {
                // SOAP failures are reported and the method returns normally. The field still
                // holds the previous record, because the assignment comes after the service call.
                this.sc.notify(exception);
            }
        }

        [ComVisible(true)]
        public int GetId()
        {
            return this.data.id;
        }

        [ComVisible(true)]
        public void Reload()
        {
            try
            {
                // Fetches by the held id; a null answer means the record no longer exists on the
                // server.
                this.data = this.service.get(this.sc.createCxt(), this.data.id);
                if (this.data == null)
                {
                    throw new DataException("approver deleted");
                }
            }
            catch (SoapException exception)
            {
                // If the service call throws, the field keeps the previous record.
                this.sc.notify(exception);
            }
        }

        [ComVisible(true)]
        public static Approver convert(SessionContext sc, ApproverData approverData)
        {
            if (approverData == null)
            {
                // A null record maps to a null wrapper, which the manager's Get relies on to
                // detect a missing approver.
                return null;
            }
            return new ApproverImpl(sc, approverData);
        }

        [ComVisible(true)]
        public static Approver[] convert(SessionContext sc, ApproverData[] data)
        {
            // Null or empty input yields an empty array rather than null.
            if ((data == null) || (data.Length == 0))
            {
                return new ApproverImpl[0];
            }
            Approver[] approverArray = new Approver[data.Length];
            for (int i = 0; i < approverArray.Length; i++)
            {
                // Null entries stay null in place, so [a, null, b] becomes [wrapper, null,
                // wrapper] with positions preserved.
                if (data[i] != null)
                {
                    approverArray[i] = new ApproverImpl(sc, data[i]);
                }
            }
            return approverArray;
        }

        [ComVisible(true)]
        public string GetComment()
        {
            return this.data.comment;
        }

        [ComVisible(true)]
        public string GetEmail()
        {
            return this.data.email;
        }

        [ComVisible(true)]
        public int[] GetLists()
        {
            // Returns the held array itself, so changing its elements changes what the next
            // CommitUpdate sends.
            return this.data.listIds;
        }

        [ComVisible(true)]
        public string GetName()
        {
            return this.data.name;
        }

        [ComVisible(true)]
        public void UpdateComment(string comment)
        {
            // This is a local change only. It is sent on the next CommitUpdate and is lost if
            // Reload runs first.
            this.data.comment = comment;
        }

        [ComVisible(true)]
        public void UpdateEmail(string email)
        {
            this.data.email = email;
        }

        [ComVisible(true)]
        public void UpdateLists(int[] lists)
        {
            this.data.listIds = lists;
        }

        [ComVisible(true)]
        public void UpdateName(string name)
        {
            this.data.name = name;
        }
    }
}
