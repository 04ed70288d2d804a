/*
 * Recipient states reported by ClickDataRowSet.GetRecipientState; a separate type from the bounce
 * API's RecipientState with the same values, so converting between them needs a cast.
 */
namespace Com.Zaltetia.Xpro.Api.DataAccess
{

    using System.Runtime.InteropServices;

    /// <seealso cref="Com.Zaltetia.Xpro.Api.DataAccess.ClickDataRowSet#getRecipientState()"></seealso>
    [ComVisible(true)]
  public enum RecipientState
    {
      [ComVisible(true)]
      UNKNOWN = 0, 
      [ComVisible(true)]
      EXISTENT = 1, 
      [ComVisible(true)]
      DELETED = 2
    }
}
