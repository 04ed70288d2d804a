/*
 * Filter fields that FilterManager.Select can sort its result set by, paired with an Order
 * direction.
 */
namespace Com.Zaltetia.Xpro.Api.Filter
{
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    public enum FilterAttribute
    {
      [ComVisible(true)]
      NAME = 0, 
      [ComVisible(true)]
      STATEMENT = 1, 
      [ComVisible(true)]
      CREATION_DATETIME = 2, 
      [ComVisible(true)]
      LIST_CONTEXT_ID = 3
    }
}
