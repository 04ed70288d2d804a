namespace Com.Zaltetia.Xpro.Api.Mail
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Call Parse once with the mailing and build mode, then Build per recipient, then Close. Build
    /// reports errors through exceptions rather than by returning null.
    /// </summary>
    [ComVisible(true)]
    public interface MailingRenderer
    {
      /// <summary> Parses the mailing using the build mode provided.
      /// 
      /// </summary>
      /// <param name="mailingId">the mailing id
      /// 
      /// </param>
      /// <param name="buildMode">the build mode
      /// 
      /// </param>
      /// <source> $Parse$
      /// </source>
      /// <seealso cref="com.zaltetia.api.mail.buildmode">
      /// </seealso>
      [ComVisible(true)]
      void Parse(int mailingId, BuildMode buildMode);
      
      /// <summary> Builds a standard mail for the recipient with the given ID.
      /// 
      /// <p>This method throws an <code>AbstractException</code> under the <code>following conditions:
      /// 
      /// <ul>
      /// <li> Due to an technical error the mail could not be created.
      /// #li No mail could not be build for the given recipient.
      /// </ul>
      /// 
      /// </summary>
      /// <param name="recipientId">the recipient ID
      /// 
      /// </param>
      /// <returns> mail mail text, HTML text, or MIME text (including attachments)
      /// 
      /// </returns>
      /// <seealso cref="com.zaltetia.api.maildata.TechnicalException">
      /// </seealso>
      /// <throws>  TechnicalException if a problem occurred </throws>
      /// <source> $Build$
      /// </source>
      [ComVisible(true)]
  MailContent Build(int recipientId);
      
      /// <summary> Builds a mail using a preferred mail type for the recipient with the given ID.
      /// 
      /// <p>This method throws an <code>AbstractException</code> under the <code>following conditions:
      /// 
      /// <ul>
      /// <li> Due to an technical error the mail could not be created.
      /// #li No mail could not be build for the given recipient.
      /// </ul>
      /// 
      /// </summary>
      /// <param name="recipientId">the recipient ID
      /// 
      /// </param>
      /// <param name="preferredMailType">the preferred mail type
      /// 
      /// </param>
      /// <returns> mail mail text, HTML text, or MIME text (including attachments)
      /// 
      /// </returns>
      /// <seealso cref="com.zaltetia.api.maildata.TechnicalException">
      /// </seealso>
      /// <seealso cref="com.zaltetia.api.mail.mailtype">
      /// </seealso>
      /// <throws>  TechnicalException if a problem occurred </throws>
      /// <source> $Build$
      /// </source>
      [ComVisible(true)]
  MailContent Build(int recipientId, MailType preferredMailType);
      
      /// <summary> Closes this <code>MailingRenderer</code>.
      /// 
      /// 
      /// </summary>
      /// <source> $Close$
      /// </source>
      [ComVisible(true)]
      void Close();
    }
}
