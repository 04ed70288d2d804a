namespace Com.Zaltetia.Xpro.Api.Approval
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// Approver exposes paired getters and Update methods. The Update methods change the business
    /// object's fields; this interface does not say when the change is stored.
    /// </summary>
    [ComVisible(true)]
    public interface Approver:BusinessObject
    {

      /// <summary> Returns the name of the approver.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> name
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetName();
      
      /// <summary> Updates the approver's name(optional)
      /// 
      /// 
      /// 
      /// </summary>
      /// <param name="name">the name
      /// 
      /// </param>
      /// <source>$$
      /// </source>
      [ComVisible(true)]
      void UpdateName(string name);

      /// <summary> Returns the email of the approver.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> email
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetEmail();
      
      /// <summary> Updates the approver's email
      /// 
      /// 
      /// 
      /// </summary>
      /// <param name="email">the email
      /// 
      /// </param>
      /// <source>$$
      /// </source>
      [ComVisible(true)]
      void UpdateEmail(string email);
      
      /// <summary> Returns the comment of the approver.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> comment
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetComment();
      
      /// <summary> Updates the approver's comment
      /// 
      /// 
      /// 
      /// </summary>
      /// <param name="comment">comment
      /// 
      /// </param>
      /// <source>$$
      /// </source>
      [ComVisible(true)]
      void UpdateComment(string comment);
      
	/// <summary> Returns the lists of the approver.
	///
	///
	///
	/// </summary>
	/// <returns> approver's lists
	///
	/// </returns>
	[ComVisible(true)]
      int[] GetLists();
      
      /// <summary>
      /// Replaces the approver's list assignment with the given ids, as a counterpart to GetLists.
      /// Passing an empty array versus null is not defined here, so callers should not rely on
      /// either one clearing the lists.
      /// </summary>
      [ComVisible(true)]
      void UpdateLists(int[] lists);
    }
}
