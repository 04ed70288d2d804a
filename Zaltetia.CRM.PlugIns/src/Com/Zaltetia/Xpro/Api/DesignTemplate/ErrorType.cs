/*
 * Negative error codes for the design template API; the values skip -3 and -4, so they are not a
 * contiguous range.
 */
namespace Com.Zaltetia.Xpro.Api.DesignTemplate
{
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    public enum ErrorType
    {
      [ComVisible(true)]
      NO_ITC_FILE = -1,
      [ComVisible(true)]
      IMPORT_ERROR = -2,
      [ComVisible(true)]
      SYSTEM_ERROR = -5,
      [ComVisible(true)]
      XML_ERROR = -6
    }
}
