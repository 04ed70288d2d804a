namespace Com.Zaltetia.Xpro.Api.Action
{
    using System.Runtime.InteropServices;
    /// <version>  1999/03/15
    /// </version>
    [ComVisible(true)]
    public enum UnsubscriptionCmdType
    {
      /// <summary>
      /// UNSUBSCRIBE is 6, not 0. COM clients and stored data see only the number, so renumbering
      /// either member changes what existing callers send and receive.
      /// </summary>
      [ComVisible(true)]
      UNSUBSCRIBE = 6, 
      /// <summary>
      /// The values are not contiguous and not ordered by meaning. Do not use them as array indexes
      /// or as range bounds.
      /// </summary>
      [ComVisible(true)]
      UNSUBSCRIBE_ALL = 2
    }
    /// <summary>
    /// Mirrors SubscriptionCommand, but GetCmdType returns UnsubscriptionCmdType. Code that handles
    /// both must branch on the interface type, because the two enums are separate types.
    /// </summary>
    [ComVisible(true)]
    public interface UnsubscriptionCommand:Command
    {
      /// <summary> Returns the list context for this command.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> the list context id.
      /// 
      /// </returns>
      [ComVisible(true)]
      TInteger GetListContextId();
      
      /// <summary> Returns the command type of this command.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> command type
      /// 
      /// </returns>
      [ComVisible(true)]
      UnsubscriptionCmdType GetCmdType();
      
      /// <summary> Returns whether the unsubscription processing is enabled for this recipient.
      /// 
      /// 
      /// 
      /// </summary>
      /// 
      /// <returns> whether the unsubscription processing is enabled.
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      bool IsProcessingEnabled();
    }
}
