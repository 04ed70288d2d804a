/*
 * Body format of a built mail as returned by MailContent.GetMailType: HTML only, plain text only,
 * or multipart.
 */
namespace Com.Zaltetia.Xpro.Api.Mail
{
    using System.Runtime.InteropServices;

    /// <version>  1.8
    /// </version>
    /// <seealso cref="com.zaltetia.api.mail.mailcontent#getMailType">
    /// </seealso>

    [ComVisible(true)]
    public enum MailType
    {
      [ComVisible(true)]
      HTML_TEXT = 0, 
      [ComVisible(true)]
      PLAIN_TEXT = 1, 
      [ComVisible(true)]
      MULTIPART = 2
    }
}
