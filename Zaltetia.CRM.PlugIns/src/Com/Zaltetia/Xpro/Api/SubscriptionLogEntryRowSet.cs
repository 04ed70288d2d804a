using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary> 
    /// result set for all subscription log entries since:
    /// x+pro 1.9
    /// </summary>
    [ComVisible(true)]
    public interface SubscriptionLogEntryRowSet
    {
        /// <summary>
        /// Retrieves log message
        /// </summary>
        /// <returns>log message</returns>
        [ComVisible(true)]
        string GetLogMessage();

        /// <summary>
        /// Retrieves list id
        /// </summary>
        /// <returns>list id</returns>
        [ComVisible(true)]
        int GetListId();

        /// <summary>
        /// Retrieves log entry type
        /// </summary>
        /// <returns>type</returns>
        [ComVisible(true)]
        int GetType();

        /// <summary>
        /// Retrieves log entry time stamp
        /// </summary>
        /// <returns>time stamp</returns>
        [ComVisible(true)]
        TDatetime GetDatetime();

        /// <summary>
        /// Retrieves email address of the recipient
        /// </summary>
        /// <returns>email address</returns>
        [ComVisible(true)]
        string GetEmailAddress();

        /// <summary>
        /// Retrieves recipient id
        /// </summary>
        /// <returns>recipient id</returns>
        [ComVisible(true)]
        int GetRecipientId();

        /// <summary>
        /// Retrieves recipient state
        /// </summary>
        /// <returns>state</returns>
        [ComVisible(true)]
        RecipientState GetRecipientState();

        /// <summary>
        /// Retrieves an attribute value as an integer
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as an integer.</returns>
        [ComVisible(true)]
        TInteger GetInteger(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a String
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a String.</returns>
        [ComVisible(true)]
        string GetString(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a TDatetime-Object
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a TDatetime-Object; if the attribute is <code>null</code> this method also returns <code>null</code>.</returns>
        [ComVisible(true)]
        TDatetime GetDatetime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a TDate-Object
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a TDate-Object; if the attribute is <code>null</code> this method also returns <code>null</code>.</returns>
        [ComVisible(true)]
        TDate GetDate(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a TTime-Object
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a TTime-Object; if the attribute is <code>null</code> this method also returns <code>null</code>.</returns>
        [ComVisible(true)]
        TTime GetTime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a double
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a double.</returns>
        [ComVisible(true)]
        TDouble GetDouble(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as a boolean
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a Boolean.</returns>
        [ComVisible(true)]
        TBoolean GetBoolean(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Retrieves an attribute value as obejct. If the attribute is <code>null</code>, <code>null</code> is returned.
        /// <see cref="Recipient.Attr"/>
        /// </summary>
        /// <param name="attr">the constant indicating the requested attribute.</param>
        /// <returns>the attribute value as a Object.</returns>
        [ComVisible(true)]
        object GetObject(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);

        /// <summary>
        /// Moves the cursor to a position before the first row of the result set.
        /// </summary>
        [ComVisible(true)]
        void BeforeFirstRow();

        /// <summary>
        /// Moves the cursor to a position after the last row of the result set.
        /// </summary>
        [ComVisible(true)]
        void AfterLastRow();

        /// <summary>
        /// Moves the cursor to the recipient row in result set at a given index.
        /// </summary>
        /// <param name="row">
        /// the index of the row to use.
        /// </param>
        [ComVisible(true)]
        void SetRow(int row);

        /// <summary>
        /// Returns the row index of the current row.
        /// </summary>
        /// <returns>current row.</returns>
        [ComVisible(true)]
        int GetRow();

        /// <summary>
        /// Move the cursor to the nex row if there is one.
        /// </summary>
        /// <returns> true if the move succeded, false otherwise</returns>
        [ComVisible(true)]
        bool Next();

        /// <summary>
        /// Moves the cursor to the previous row if there is one.
        /// </summary>
        /// <returns> true if the move succeded, false otherwise</returns>
        [ComVisible(true)]
        bool Previous();

        /// <summary>
        /// Returns the number of rows in result set.
        /// </summary>
        /// <returns> the number of rows in result set.</returns>
        [ComVisible(true)]
        int GetRowCount();

        /// <summary> 
        /// Closes recipient result set and free its resource.
        /// </summary>
        [ComVisible(true)]
        void Close();
    }
}
