/*
 * Declares COM-visible contracts for test recipients tied to a list. TestRecipientContext selects
 * a TestRecipientRowSet for a ListContext, optionally narrowed by a Filter object, an additional
 * filter string or both; it can also create a row set for that list and has its own Close. The row
 * set is a cursor over rows with typed getters and matching Update methods keyed by Attr, and a
 * name that can be read and updated. MoveToInsertRow and the CommitRowUpdate and RollbackRowUpdate
 * pair handle inserts and pending changes.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Testprofiles
{
    [ComVisible(true)]
    public interface TestRecipientContext
    {
        [ComVisible(true)]
        TestRecipientRowSet Select(Com.Zaltetia.Xpro.Api.List.ListContext list);
        [ComVisible(true)]
        TestRecipientRowSet Select(Com.Zaltetia.Xpro.Api.List.ListContext list, string additionalFilter);
        [ComVisible(true)]
        TestRecipientRowSet Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter);
        [ComVisible(true)]
        TestRecipientRowSet Select(Com.Zaltetia.Xpro.Api.List.ListContext list, Com.Zaltetia.Xpro.Api.Filter.Filter filter, string additionalFilter);
        /// <summary>
        /// CreateRowSet takes only the list and no filter of either kind, unlike the four Select
        /// overloads above.
        /// </summary>
        [ComVisible(true)]
        TestRecipientRowSet CreateRowSet(Com.Zaltetia.Xpro.Api.List.ListContext list);
        [ComVisible(true)]
        void Close();
    }

    [ComVisible(true)]
    public interface TestRecipientRowSet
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
        /// <summary>
        /// Unlike the unsubscription row set, this one declares RollbackRowUpdate, MoveToInsertRow
        /// and an Update method for each typed getter.
        /// </summary>
        [ComVisible(true)]
        void CommitRowUpdate();
        [ComVisible(true)]
        void RollbackRowUpdate();
        [ComVisible(true)]
        void DeleteRow();
        [ComVisible(true)]
        void DeleteRows(IndexSelection selection);
        [ComVisible(true)]
        void MoveToInsertRow();
        [ComVisible(true)]
        bool IsRowDeleted();
        [ComVisible(true)]
        int GetId();
        [ComVisible(true)]
        string GetName();
        [ComVisible(true)]
        void UpdateName(string name);
        [ComVisible(true)]
        string GetString(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TBoolean GetBoolean(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TInteger GetInteger(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TDouble GetDouble(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TDate GetDate(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TTime GetTime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        TDatetime GetDatetime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        [ComVisible(true)]
        object GetObject(Com.Zaltetia.Xpro.Api.Recipient.Attr attr);
        /// <summary>
        /// Each Update method pairs with the getter of the same type above, taking the same Attr
        /// and wrapper type, so a value read with GetDate can be written back through UpdateDate.
        /// </summary>
        [ComVisible(true)]
        void UpdateString(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, string value);
        [ComVisible(true)]
        void UpdateBoolean(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TBoolean value);
        [ComVisible(true)]
        void UpdateInteger(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TInteger value);
        [ComVisible(true)]
        void UpdateDouble(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TDouble value);
        [ComVisible(true)]
        void UpdateDate(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TDate value);
        [ComVisible(true)]
        void UpdateTime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TTime value);
        [ComVisible(true)]
        void UpdateDatetime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, TDatetime value);
        [ComVisible(true)]
        void UpdateObject(Com.Zaltetia.Xpro.Api.Recipient.Attr attr, object value);
        [ComVisible(true)]
        void Close();
    }
}
