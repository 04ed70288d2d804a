namespace Com.Zaltetia.Xpro.Api.List
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// A list size together with the time it was computed, which may be earlier than the time it is
    /// read.
    /// </summary>
    [ComVisible(true)]
    public interface ListSize
    {
      /// <summary> Returns the list size.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> list size
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetSize();
      
      /// <summary> Returns the creation date.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> creation date
      /// 
      /// </returns>
      [ComVisible(true)]
      TDatetime GetCreationDate();
    }
}
