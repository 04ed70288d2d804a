/*
 * Hard, soft and unknown bounce categories as values 0 to 2, while Bounce.GetCategory itself
 * returns a plain int.
 */
namespace Com.Zaltetia.Xpro.Api.Bounce
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum BounceCategory
    {
      [ComVisible(true)]
      CATEGORY_HARD_BOUNCE = 0, 
      [ComVisible(true)]
      CATEGORY_SOFT_BOUNCE = 1, 
      [ComVisible(true)]
      CATEGORY_UNKNOWN_BOUNCE = 2
    }
}
