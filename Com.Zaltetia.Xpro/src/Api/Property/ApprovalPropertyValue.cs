/*
 * Immutable holder for an approval setting: an approval type and two approver ids, set once in the
 * constructor and exposed through COM-visible getters. The APPROVAL_TYPE_* constants name the type
 * values 0 to 3.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Property
{
    [ComVisible(true)]
    public class ApprovalPropertyValue
    {
        /// <summary>Constant used for getApprovalType().</summary>
        [ComVisible(true)] public const int APPROVAL_TYPE_OFF = 0;
        /// <summary>Constant used for getApprovalType().</summary>
        [ComVisible(true)] public const int APPROVAL_TYPE_SYSTEM = 1;
        /// <summary>Constant used for getApprovalType().</summary>
        [ComVisible(true)] public const int APPROVAL_TYPE_ESCALATION = 2;
        /// <summary>Constant used for getApprovalType().</summary>
        [ComVisible(true)] public const int APPROVAL_TYPE_IDENTICAL = 3;

        // values parsed from format
        private int approvalType;
        private int primaryApproverId;
        private int secondaryApproverId;

        /// <summary>
        /// No checks are made, so a type outside 0 to 3, or any id including 0 or a negative one,
        /// is stored and returned exactly as given.
        /// </summary>
        public ApprovalPropertyValue(int approvalType, int primaryApproverId, int secondaryApproverId)
        {
            this.approvalType = approvalType;
            this.primaryApproverId = primaryApproverId;
            this.secondaryApproverId = secondaryApproverId;
        }

        // -- interface ------------------------------------------------------------------------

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
