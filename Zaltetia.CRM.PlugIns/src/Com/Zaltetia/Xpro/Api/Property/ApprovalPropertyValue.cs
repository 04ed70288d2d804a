/*
 * Holds one approval setting, a type code and two approver ids, which the constructor sets and
 * which no member of the class changes afterwards; COM callers read them through the getters.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Property
{
    [ComVisible(true)]
    public class ApprovalPropertyValue
    {
        /// <summary>
        /// Approval type codes 0 to 3; the constructor stores any int it is given without checking
        /// it against these values.
        /// </summary>
        [ComVisible(true)]
        public const int APPROVAL_TYPE_OFF = 0;
        [ComVisible(true)]
        public const int APPROVAL_TYPE_SYSTEM = 1;
        [ComVisible(true)]
        public const int APPROVAL_TYPE_ESCALATION = 2;
        [ComVisible(true)]
        public const int APPROVAL_TYPE_IDENTICAL = 3;

        private int approvalType;
        private int primaryApproverId;
        private int secondaryApproverId;

        public ApprovalPropertyValue(int approvalType, int primaryApproverId, int secondaryApproverId)
        {
            this.approvalType = approvalType;
            this.primaryApproverId = primaryApproverId;
            this.secondaryApproverId = secondaryApproverId;
        }

        [ComVisible(true)]
        public int getApprovalType()
        {
            return approvalType;
        }

        [ComVisible(true)]
        public int getPrimaryApproverId()
        {
            return primaryApproverId;
        }

        [ComVisible(true)]
        public int getSecondaryApproverId()
        {
            return secondaryApproverId;
        }


    }
}
