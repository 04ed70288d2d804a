/*
 * Names the blacklist entry fields that BlacklistManager.SelectAll can sort its result set by,
 * paired with an Order.
 */
namespace Com.Zaltetia.Xpro.Api.Blacklist
{
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    public enum BlacklistEntryAttribute
    {
      [ComVisible(true)]
      ATTRIBUTE_PATTERN = 0,
      [ComVisible(true)]
      ATTRIBUTE_DESCRIPTION = 1,
      [ComVisible(true)]
      ATTRIBUTE_HIT_COUNT = 2
    }
}
