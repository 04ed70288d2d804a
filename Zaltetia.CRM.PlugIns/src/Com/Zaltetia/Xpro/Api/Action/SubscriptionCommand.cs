namespace Com.Zaltetia.Xpro.Api.Action
{

    using System;
    /// <version>  05.04.2005
    /// </version>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface SubscriptionCommand:Command
    {
      /// <summary> Returns the list context for this command.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> the list context id.
      /// 
      /// </returns>
      [System.Runtime.InteropServices.ComVisible(true)]
    TInteger GetListContextId();
      
      /// <summary> Returns the command type of this command.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> command type
      /// 
      /// </returns>
      [System.Runtime.InteropServices.ComVisible(true)]
    SubscriptionCmdType GetCmdType();
      
      /// <summary> Returns whether the subscription processing is enabled for this recipient.
      /// 
      /// 
      /// 
      /// </summary>
      /// 
      /// <returns> whether the subscription processing is enabled.
      /// 
      /// 
      /// </returns>
      [System.Runtime.InteropServices.ComVisible(true)]
    bool IsProcessingEnabled();
    }
}
