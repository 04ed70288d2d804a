namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// The per-row getters read the current row. Call them only after Next or SetRow has placed the
    /// cursor on a valid row.
    /// </summary>
    [ComVisible(true)]
    public interface LinkDataRowSet : DataRowSet
    {
      /// <summary> Returns the link id.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> link id
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetLinkId();
      
      /// <summary> Returns the link name.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> link name
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetLinkName();
      
      /// <summary> Returns the link's target URL.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> link URL
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetLinkUrl();
      
      /// <summary> Returns the link type.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> link type
      /// 
      /// </returns>
      [ComVisible(true)]
      LinkType GetLinkType();
      
      /// <summary> Returns the action id.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> action id
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetActionId();
      
      /// <summary> Returns the mailing id.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> mailing id
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetMailingId();
    }
}
