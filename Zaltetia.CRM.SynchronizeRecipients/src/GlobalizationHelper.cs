using System;
using System.Globalization;

namespace Zaltetia.CRM.SynchronizeRecipients
{
    /// <summary>
    /// Culture names for the language codes (Windows LCIDs) that CRM passes to the client as
    /// "userlcid".
    /// </summary>
    public static class GlobalizationHelper
    {
        /// <summary>
        /// The culture name of the LCID, as "de-DE" for 1031; an empty string for 0 or an LCID
        /// that names no known culture.
        /// </summary>
        public static string GetLanguageNameByLCID(int lcid)
        {
            try
            {
                return lcid == 0 ? string.Empty : new CultureInfo(lcid).Name;
            }
            catch (ArgumentException)
            {
                return string.Empty;
            }
        }
    }
}
