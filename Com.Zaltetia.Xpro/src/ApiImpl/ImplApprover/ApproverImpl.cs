/*
 * Wraps one approver record from the approver SOAP service. The Update* setters edit only the held
 * ApproverData; CommitUpdate sends it through the service's update call, and Reload fetches it
 * again by id, each replacing the held record with the server's copy. SOAP faults go to the
 * session context's notify method, while server error descriptions and missing records become
 * UpdateException or DataException.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Approval;
using Com.Zaltetia.Xpro.Apiservice.Approver;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplApprover
{
    /// <summary>Approver interface.</summary>
    internal class ApproverImpl : Approver, BusinessObject
    {
        /// <summary>
        /// The only state the getters and Update* methods use; CommitUpdate and Reload replace it
        /// as a whole.
        /// </summary>
        private ApproverData data;
        private SessionContext sc;
        private ApproverServiceSoap service;

        public ApproverImpl(SessionContext sc, ApproverData approverData)
        {
            this.sc = sc;
            data = approverData;
            service = (ApproverServiceSoap) sc.getService("ApproverService");
        }

        public void CommitUpdate()
        {
            // All four reference fields must be non-null; an approver from CreateApprover starts
            // with listIds set but comment, email and name null, so those three need Update* calls
            // before committing.
            if (data.comment == null || data.email == null || data.listIds == null || data.name == null)
            {
                throw new UpdateException(-2, -1000, "Commiting wrong values");
            }

            try
            {
                ApproverDataHolder result = service.update(sc.createCxt(), data);
                if (result.excDesc != null)
                {
                    throw new UpdateException(result.excDesc.type, result.excDesc.source, result.excDesc.msg);
                }

                // A null value without an error description is treated as the approver having been
                // deleted on the server.
                if (result.value != null)
                {
                    data = result.value;
                }
                else
                {
                    throw new DataException("deleted object");
                }
            }
            catch (SoapException e)
            {
                sc.notify(e);
            }
        }

        public int GetId()
        {
            return data.id;
        }

        public void Reload()
        {
            try
            {
                // Overwrites data, so any Update* changes not yet committed are dropped.
                data = service.get(sc.createCxt(), data.id);
                if (data == null)
                {
                    throw new DataException("approver deleted");
                }
            }
            catch (SoapException e)
            {
                sc.notify(e);
            }
        }

        public static Approver convert(SessionContext sc, ApproverData approverData)
        {
            if (approverData == null)
            {
                return null;
            }

            return new ApproverImpl(sc, approverData);
        }

        public static Approver[] convert(SessionContext sc, ApproverData[] data)
        {
            // Null or empty input yields an empty array, not null; null entries stay null, so [a,
            // null, b] maps to [wrapper of a, null, wrapper of b].
            if (data == null || data.Length == 0)
                return new ApproverImpl[0];

            Approver[] myArray = new Approver[data.Length];

            for (int i = 0; i < myArray.Length; i++)
            {
                if (data[i] != null)
                    myArray[i] = new ApproverImpl(sc, data[i]);
            }

            return myArray;
        }

        public string GetComment()
        {
            return data.comment;
        }

        public string GetEmail()
        {
            return data.email;
        }

        public int[] GetLists()
        {
            return data.listIds;
        }

        public string GetName()
        {
            return data.name;
        }

        public void UpdateComment(string comment)
        {
            // Like the other Update* methods, this changes only the local copy until CommitUpdate
            // sends it.
            data.comment = comment;
        }

        public void UpdateEmail(string email)
        {
            data.email = email;
        }

        public void UpdateLists(int[] lists)
        {
            data.listIds = lists;
        }

        public void UpdateName(string name)
        {
            data.name = name;
        }
    }
}
