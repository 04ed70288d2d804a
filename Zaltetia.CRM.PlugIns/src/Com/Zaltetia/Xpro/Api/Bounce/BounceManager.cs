namespace Com.Zaltetia.Xpro.Api.Bounce
{
    using System.Runtime.InteropServices;
    using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;
    using RecipientContext = Com.Zaltetia.Xpro.Api.Recipient.RecipientContext;

    /// <summary>
    /// Each selection has two overloads. The one with RecipientContext and Attr[] also returns the
    /// listed recipient attributes with every bounce. SelectBetween takes the start before the
    /// stop.
    /// </summary>
    [ComVisible(true)]
  public interface BounceManager: BOManager
    {
    	/// <summary> Returns all bounces before a given datetime</summary>
    	[ComVisible(true)]
   	   BOResultSet SelectBefore(TDatetime searchDate);
    	
    	/// <summary> Returns all bounces after a given datetime</summary>
    	[ComVisible(true)]
    	BOResultSet SelectAfter(TDatetime searchDate);
    	
    	/// <summary> Returns all bounces between two given datetimes</summary>
    	[ComVisible(true)]
    	BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate);

      /// <summary> Returns all bounces for a specified mailing</summary>
      [ComVisible(true)]
      BOResultSet SelectByMailingId(int mailingId);
      
      /// <summary> Returns all bounces for a specified list</summary>
      [ComVisible(true)]
      BOResultSet SelectByListId(int listId);
      
      /// <summary> See selectBefore(TDatetime), with additional recipient attributes.
      /// The follwing recipient attributes are returned, too: See selectByRecipient(int, RecipientContext, Attr[])
      /// </summary>
      [ComVisible(true)]
      BOResultSet SelectBefore(TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> See selectAfter(TDatetime), with additional recipient attributes.
      /// The follwing recipient attributes are returned, too: See selectByRecipient(int, RecipientContext, Attr[])
      /// </summary>
      [ComVisible(true)]
      BOResultSet SelectAfter(TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> See selectBetween(TDatetime), with additional recipient attributes.
      /// The follwing recipient attributes are returned, too: See selectByRecipient(int, RecipientContext, Attr[])
      /// </summary>
      [ComVisible(true)]
      BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> See selectByMailingId(int), with additional recipient attributes.
      /// The follwing recipient attributes are returned, too: See selectByRecipient(int, RecipientContext, Attr[])
      /// </summary>
      [ComVisible(true)]
      BOResultSet SelectByMailingId(int mailingId, RecipientContext rc, Attr[] attrs);
      
      /// <summary> See selectByListId(int), with additional recipient attributes.
      /// The follwing recipient attributes are returned, too: See selectByRecipient(int, RecipientContext, Attr[])
      /// </summary>
      [ComVisible(true)]
      BOResultSet SelectByListId(int listId, RecipientContext rc, Attr[] attrs);

      /// <summary> Returns all bounces after an optional date with
      /// recipient attributes.  The following recipient attributes are
      /// returned: BOUNCE_CATEGORY, BOUNCE_STATE, RECEPTION_DATE,
      /// SOFT_BOUNCES, HARD_BOUNCES and FAILED_DELIVERIES plus all
      /// passed extra attributes.
      /// </summary>
      /// 
      [ComVisible(true)]
      BOResultSet SelectAll(RecipientContext rc, Attr[] attrs);
  }
}
