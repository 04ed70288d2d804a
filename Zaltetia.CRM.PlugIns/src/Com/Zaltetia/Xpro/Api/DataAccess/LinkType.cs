namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    /// <version>  1.5
    /// </version>
    [ComVisible(true)]
    public enum LinkType
    {
      /// <summary> Constant for redirect link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      REDIRECT = 0,
      /// <summary> Constant for unsubscribe link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      UNSUBSCRIBE = 1,
      /// <summary> Constant for count link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      COUNT = 2,
      /// <summary> Constant for unique count link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      UNIQUE_COUNT = 3,
      /// <summary> Constant for verify subscription link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      VERIFY_SUBSCRIPTION = 5,
      /// <summary> Constant for verify unsubscription link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      VERIFY_UNSUBSCRIPTION = 6,
      /// <summary> Constant for opening count link type.
      /// 
      /// </summary>
      [ComVisible(true)]
      OPENING_COUNT = 7
    }
}
