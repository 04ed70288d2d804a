namespace Com.Zaltetia.Xpro.Api.Approval
{
    using System.Runtime.InteropServices;
    using ListContext = Com.Zaltetia.Xpro.Api.List.ListContext;

    /// <summary>
    /// Select returns an empty result set rather than null when the list context has no approvers,
    /// so callers can iterate without a null check.
    /// </summary>
    [ComVisible(true)]
    public interface ApproverManager:BOManager
    {
      /// <summary> Selects all approvers which are assigned to the given list context.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns>  an empty result set if no approver exist.
      /// 
      /// </returns>
	/// <operation>
	/// </operation>
	/// <source>$$
	/// </source>
      [ComVisible(true)]
      BOResultSet Select(ListContext listContext);
      
      /// <summary> Creates a new approver container.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> approver container
      /// 
      /// </returns>
      [ComVisible(true)]
      Approver CreateApprover();
    }
}
