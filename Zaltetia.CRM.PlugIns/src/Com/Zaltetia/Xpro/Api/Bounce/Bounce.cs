namespace Com.Zaltetia.Xpro.Api.Bounce
{

    using System.IO;
    using System.Runtime.InteropServices;
    using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;
    using RecipientContext = Com.Zaltetia.Xpro.Api.Recipient.RecipientContext;

    using System;
    /// <summary>
    /// The GetInteger through GetObject accessors return recipient attribute values carried with
    /// the bounce, selected by Attr. GetRecipientState tells whether that recipient still exists.
    /// </summary>
    [ComVisible(true)]
  public interface Bounce: BusinessObject
    {

      /// <summary> Returns the bounce category.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> bounce category
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetCategory();
      
      /// <summary> Returns the reception date.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> reception date
      /// 
      /// </returns>
      [ComVisible(true)]
      TDatetime GetReceptionDate();
      
      /// <summary> Returns the sender of the mail.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> Sender of this mail
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetSender();
      
      /// <summary> Returns the subject of this mail.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The subject received with this mail.
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetSubject();
      
      /// <summary> Returns message text.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> Received message text.
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetTextContent();
      
      /// <summary> Returns the recipient id.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> Id of the recipient.
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetRecipientId();
      
      /// <summary> Returns the ID of the list holding the bouncing recipient.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> ID of the list
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetListId();
      
      /// <summary> Returns the id of the mailing.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> ID of the mailing
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetMailingId();
      
      /// <summary> Returns all MIME headers.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> MIME headers.
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetHeaders();
      
      /// <summary> Returns the raw MIME message as stream.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> raw MIME message as stream
      /// 
      /// 
      /// </returns>
      [ComVisible(true)]
      Stream GetMIMEMessageAsStream();
      
      /// <summary> Returns the matched email address.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> matched email address
      /// 
      /// 
      /// </returns>
	[ComVisible(true)]
      string GetMatchedEmailAddress();
  	/// <summary>
  	/// The value is wrapped in TInteger rather than int, so an absent value can be represented
  	/// distinctly from zero.
  	/// </summary>
  	[ComVisible(true)]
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
      TInteger GetInteger(Attr attr);

	/// <summary>
	/// Same Attr lookup as GetInteger, returning the value as a string.
	/// </summary>
	[ComVisible(true)]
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
      string GetString(Attr attr);

  	/// <summary>
  	/// Same Attr lookup, returning the value as a TDatetime.
  	/// </summary>
  	[ComVisible(true)]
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
      TDatetime GetDatetime(Attr attr);

  	/// <summary>
  	/// Same Attr lookup, returning the value as a date.
  	/// </summary>
  	[ComVisible(true)]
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
      TDate GetDate(Attr attr);

  	/// <summary>
  	/// Same Attr lookup, returning the value as a time of day.
  	/// </summary>
  	[ComVisible(true)]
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
      TTime GetTime(Attr attr);

  	/// <summary>
  	/// Same Attr lookup, returning the value as a TDouble.
  	/// </summary>
  	[ComVisible(true)]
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
      TDouble GetDouble(Attr attr);

  	/// <summary>
  	/// Same Attr lookup, returning the value as a TBoolean.
  	/// </summary>
  	[ComVisible(true)]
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
      TBoolean GetBoolean(Attr attr);

	/// <summary>
	/// Untyped variant of the accessors above. The caller must cast the result to the attribute's
	/// type.
	/// </summary>
	[ComVisible(true)]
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
	object GetObject(Attr attr);
	
	/// <summary>Returns the recipient state.</summary>
	/// <returns> The recipient state.
	/// 
	/// </returns>
	[ComVisible(true)]
	RecipientState GetRecipientState();
    }
}
