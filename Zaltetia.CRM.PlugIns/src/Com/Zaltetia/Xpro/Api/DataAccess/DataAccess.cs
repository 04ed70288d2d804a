namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// Entry point for the link and click data handles. Both methods that return LinkData have the
    /// same signature, and the name is the only difference.
    /// </summary>
    [ComVisible(true)]
    public interface DataAccess
    {
      /// <summary> Returns the <code>LinkData</code> handle.
      /// 
      /// </summary>
      /// <returns> a <code>LinkData</code> handle
      /// 
      /// </returns>
      [ComVisible(true)]
      LinkData GetLinkData();
      /// <summary> Returns the <code>LinkData</code> handle.
      /// 
      /// </summary>
      /// <returns> a <code>LinkData</code> handle
      /// 
      /// </returns>
      [ComVisible(true)]
      LinkData getLinkDataWithNewLinkType();
      
      /// <summary> Returns the <code>ClickData</code> handle.
      /// 
      /// </summary>
      /// <returns> a <code>ClickData</code> handle
      /// 
      /// </returns>
      [ComVisible(true)]
      ClickData GetClickData();
    }
}
