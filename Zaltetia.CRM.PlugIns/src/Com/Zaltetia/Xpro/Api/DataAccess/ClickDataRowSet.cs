namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;

    using System;
    /// <version>  1.21
    /// </version>

    [ComVisible(true)]
    public interface ClickDataRowSet : DataRowSet
    {
        /// <summary> Returns the click identifier.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        int GetClickId();

        /// <summary> Returns the time of the clicking event.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        DateTime GetClickTimestamp();

        /// <summary> Returns remote host via a HTTP request was processed.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        string GetRemoteHost();

        /// <summary> Returns user agent of the browser via a HTTP request was processed.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        string GetUserAgent();

        /// <summary> Returns the link identifier.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        int GetLinkId();

        /// <summary> Returns the recipient identifier.
        /// 
        /// 
        /// </summary>
        [ComVisible(true)]
        int GetRecipientId();

        /// <summary> Returns the state of the recipient.</summary>
        /// 
        /// <returns> The recipient state.
        /// 
        /// 
        /// </returns>
        [ComVisible(true)]
        RecipientState GetRecipientState();

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TInteger GetInteger(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        string GetString(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TDatetime GetDatetime(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TDate GetDate(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TTime GetTime(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TDouble GetDouble(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        TBoolean GetBoolean(Attr attr);

        /// <summary> Returns the current value of a recipient's attribute
        /// 
        /// or <code>Boolean</code>.
        /// 
        /// </summary>
        /// 
        /// <param name="attr">The requested attribute
        /// 
        /// </param>
        /// <returns> The current value.
        /// 
        /// </returns>
        [ComVisible(true)]
        object GetObject(Attr attr);
    }
}
