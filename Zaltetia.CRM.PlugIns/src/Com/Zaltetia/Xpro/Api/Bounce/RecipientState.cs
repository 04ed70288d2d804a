/*
 * States a bouncing recipient can have, as reported by Bounce.GetRecipientState; UNKNOWN is zero
 * and so is the enum's default value.
 */
namespace Com.Zaltetia.Xpro.Api.Bounce
{
    using System.Runtime.InteropServices;
    /// <seealso cref="com.zaltetia.api.bounce.Bounce#getRecipientState">
    /// </seealso>
    [ComVisible(true)]
    public enum RecipientState
    {
      [ComVisible(true)]
      UNKNOWN = 0, 
      [ComVisible(true)]
      EXISTANT = 1, 
      [ComVisible(true)]
      DELETED = 2
    }
}
