namespace Com.Zaltetia.Xpro.Api.Mail
{
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Used both for attachments and for embedded images in MailContent. GetSize returns a long, so
    /// sizes above the int range are allowed.
    /// </summary>
    [ComVisible(true)]
    public interface Attachment
    {
        /// <summary>Returns the name used for the embedded attachment.
        /// 
        /// </summary>
        /// <returns> name for the embedded attachment
        /// 
        /// </returns>
        /// <source>$GetName$
        /// </source>
        [ComVisible(true)]
        string GetName();

        /// <summary> Returns the content type used for embedded.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> content type
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetContentType();

        /// <summary> Returns the size of the attachment.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> size of the attachment
        /// 
        /// </returns>
        [ComVisible(true)]
        long GetSize();

        /// <summary> Returns the content of the attachment.
        /// 
        /// 
        /// 
        /// </summary>
        /// <returns> <code>InputStream</code> to attachment content
        /// 
        /// </returns>
        [ComVisible(true)]
        Stream GetContent();
    }
}
