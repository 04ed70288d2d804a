namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// Each Select opens a LinkDataRowSet that holds a database connection. The caller owns it and
    /// must close it.
    /// </summary>
    [ComVisible(true)]
    public interface LinkData
    {
      /// <summary> Returns link data for given mailing ID.
      /// 
      /// </summary>
      /// <param name="mailingId">the mailing ID
      /// 
      /// </param>
      /// <returns> data row set containing link data
      /// 
      /// </returns>
      /// <source> $SelectByMailing$
      /// </source>
      [ComVisible(true)]
      LinkDataRowSet SelectByMailing(int mailingId);
      
      /// <summary> Returns link data for specified link ID.
      /// 
      /// </summary>
      /// <param name="linkId">the link ID
      /// 
      /// </param>
      /// <returns> data row set containing link  data
      /// 
      /// </returns>
      /// <source> $SelectByLink$
      /// </source>
      [ComVisible(true)]
      LinkDataRowSet SelectByLink(int linkId);
      
      /// <summary> Returns link data for given recipient ID.
      /// 
      /// </summary>
      /// <param name="recipientId">the recipient ID
      /// 
      /// </param>
      /// <returns> data row set containing link data
      /// 
      /// </returns>
      /// <source> $SelectByRecipient$
      /// </source>
      [ComVisible(true)]
      LinkDataRowSet SelectByRecipient(int recipientId);
      
      /// <summary> Returns links with the given name.
      /// 
      /// </summary>
      /// <param name="linkName">the link name
      /// 
      /// </param>
      /// <returns> data row set containing link  data
      /// 
      /// </returns>
      /// <source> $SelectByLinkName$
      /// </source>
      [ComVisible(true)]
      LinkDataRowSet SelectByLinkName(string linkName);
    }
}
