/*
 * Declares a COM-visible row set contract for unsubscribed recipients. It works as a cursor over
 * rows: it can be positioned before the first row, after the last row, at a given row or stepped
 * with Next and Previous. For the current row it reads typed attribute values. Rows can be deleted
 * one at a time or by index selection, or marked for resubscription with a given date. Close ends
 * use of the row set.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Recipient
{
    [ComVisible(true)]
    public interface UnsubscriptionRecipientRowSet
    {
        [ComVisible(true)]
        void BeforeFirstRow();
        [ComVisible(true)]
        void AfterLastRow();
        [ComVisible(true)]
        void SetRow(int row);
        [ComVisible(true)]
        int GetRow();
        [ComVisible(true)]
        bool Next();
        [ComVisible(true)]
        bool Previous();
        [ComVisible(true)]
        int GetRowCount();
        [ComVisible(true)]
        void CommitRowUpdate();
        [ComVisible(true)]
        void DeleteRow();
        [ComVisible(true)]
        void DeleteRows(IndexSelection selection);
        [ComVisible(true)]
        void Resubscribe(TDatetime subscriptionDate);
        /// <summary>
        /// The two SetResubscribe overloads differ only in the IndexSelection argument, and both
        /// return a bool, while Resubscribe with the same date returns nothing.
        /// </summary>
        [ComVisible(true)]
        bool SetResubscribe(TDatetime subscriptionDate, IndexSelection selection);
        [ComVisible(true)]
        bool SetResubscribe(TDatetime subscriptionDate);
        [ComVisible(true)]
        bool IsRowDeleted();
        [ComVisible(true)]
        int GetId();
        /// <summary>
        /// Each getter takes an Attr naming the value to read; apart from GetString and GetObject,
        /// they return wrapper types such as TBoolean rather than CLR primitives.
        /// </summary>
        [ComVisible(true)]
        string GetString(Attr attr);
        [ComVisible(true)]
        TBoolean GetBoolean(Attr attr);
        [ComVisible(true)]
        TInteger GetInteger(Attr attr);
        [ComVisible(true)]
        TDouble GetDouble(Attr attr);
        [ComVisible(true)]
        TDate GetDate(Attr attr);
        [ComVisible(true)]
        TTime GetTime(Attr attr);
        [ComVisible(true)]
        TDatetime GetDatetime(Attr attr);
        [ComVisible(true)]
        object GetObject(Attr attr);
        [ComVisible(true)]
        void Close();
    }
}
