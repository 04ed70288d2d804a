namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;
    using RecipientContext = Com.Zaltetia.Xpro.Api.Recipient.RecipientContext;

    /// <version>  1.9
    /// </version>
    [ComVisible(true)]
  public interface ClickData
    {
      /// <summary> Returns click data for a specified mailing</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByMailing(int mailingId, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified mailing before a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByMailingBefore(int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified mailing after a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByMailingAfter(int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified mailing between two specified points in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByMailingBetween(int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified link created in a specified mailing</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByLink(int linkId, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified link created in a specified mailing before a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByLinkBefore(int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified link created in a specified mailing after a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByLinkAfter(int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified link created in a specified mailing between two specified points in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByLinkBetween(int linkId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipient(int recipientId, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient before a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientBefore(int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient after a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientAfter(int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient between two specified points in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientBetween(int recipientId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient and a specified mailing</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientAndMailing(int recipientId, int mailingId, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient and a specified mailing before a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientAndMailingBefore(int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient and a specified mailing after a specified point in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientAndMailingAfter(int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs);
      
      /// <summary> Returns click data for a specified recipient and a specified mailing between two specified points in time</summary>
      [ComVisible(true)]
      ClickDataRowSet SelectByRecipientAndMailingBetween(int recipientId, int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs);
  }
}
