/*
 * Modes passed to MailingRenderer.Parse that choose how a mailing is built.
 */
namespace Com.Zaltetia.Xpro.Api.Mail
{
    using System.Runtime.InteropServices;
    /// <seealso cref="com.zaltetia.api.mail.MailingRenderer#build">
    /// </seealso>
    [ComVisible(true)]
    public enum BuildMode
    {
      [ComVisible(true)]
      NORMAL = 100, 
      [ComVisible(true)]
      VIEW = 101, 
      /// <summary>
      /// Shares the value 101 with VIEW, so the two compare equal and ToString may report either
      /// name.
      /// </summary>
      [ComVisible(true)]
      ALTERNATIVEVIEW_ACTIVE = 101, 
      [ComVisible(true)]
      ALTERNATIVEVIEW_INACTIVE = 104, 
      [ComVisible(true)]
      PREVIEW = 102, 
      [ComVisible(true)]
      ARCHIVE = 103
    }
}
