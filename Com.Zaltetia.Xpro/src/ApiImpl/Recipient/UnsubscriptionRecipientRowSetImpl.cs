/*
 * Gives a scrollable cursor over a remote row set of recipients for one list, reading rows through
 * a local IndexedBuffer and the UnsubscriberService. The constructor seeds the buffer at index 0
 * with any rows sent along, and fetchRecipient loads missing rows on demand as Next, Previous or
 * SetRow move currentUpdateRow. Reads go through checkReadAccess. A write first makes a private
 * copy of the current row in checkWriteAccess and flags the changed attributes, and
 * CommitRowUpdate sends that copy and keeps the server's version. Deletes and resubscriptions run
 * on the server and clear the buffer, so later reads fetch fresh rows.
 */
using System;
using System.Web.Services.Protocols;

using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;

using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Unsubscriber;
using Com.Zaltetia.Xpro.Apiservice.Recipient;

using Com.Zaltetia.Xpro.ApiImpl.Util;


namespace Com.Zaltetia.Xpro.ApiImpl.Recipient {

    class UnsubscriptionRecipientRowSetImpl : RemoteObject, UnsubscriptionRecipientRowSet {
        protected UnsubscriberServiceSoap service;

        protected RecipientContextImpl recipientContext;      
        /// <summary>
        /// Changed by DeleteRows, which takes the server's new count, and by commits of new rows.
        /// </summary>
        protected int rowCount;
        /// <summary>
        /// -1 means before the first row and rowCount means after the last; other values are row
        /// indexes.
        /// </summary>
        protected int currentUpdateRow = -1;
        protected RecipientData currentRecipient;
        /// <summary>
        /// Holds the unedited row while edits are pending on a copy in currentRecipient, and is
        /// null otherwise.
        /// </summary>
        protected RecipientData originRecipient;
        /// <summary>
        /// One flag per updateable attribute, cleared whenever a new edit copy is started.
        /// </summary>
        protected bool[] changedAttrs;

        protected IndexedBuffer buffer = new IndexedBuffer();
        /// <summary>
        /// Last row loaded from the service; fetchRecipient compares against it to choose the fetch
        /// direction.
        /// </summary>
        protected int lastAccessedIndex = -1;
        
        private ListContext listContext;

        public UnsubscriptionRecipientRowSetImpl(RecipientContextImpl recipientManager, 
            RowSetData rowSet, ListContext list) : base(recipientManager._remoteRef(), rowSet.remoteRefId) {
            this.recipientContext = recipientManager;
            service = (UnsubscriberServiceSoap)recipientManager._remoteRef().getService("UnsubscriberService");
            this.rowCount = rowSet.rowCount;
            this.listContext = list;

            changedAttrs = new bool[recipientManager.GetUpdateableAttributeCount()];
            // Rows that came with the row set start the buffer at index 0; other rows are loaded
            // when first visited.
            if(rowSet.data != null && rowSet.data.Length > 0) {
                buffer.setBuffer(0, rowSet.data);
            }
        }

        public void BeforeFirstRow() {
            currentUpdateRow = -1;
            currentRecipient = null;
            originRecipient = null;
        }

        public void AfterLastRow() {
            currentUpdateRow = rowCount;
            currentRecipient = null;
            originRecipient = null;
        }

        public void SetRow(int row) {
            if(row < 0 || row >= rowCount) throw new System.IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
            currentUpdateRow = row;
            fetchRecipient();
        }

        public int GetRow() {
            return currentUpdateRow;
        }

        public bool Next() {
            // From -1 this moves to row 0; at rowCount - 1 or after AfterLastRow it returns false
            // without moving.
            if(currentUpdateRow >= rowCount - 1) return false;
            currentUpdateRow++;
            fetchRecipient();
            return true;
        }

        public bool Previous() {
            // Stops at row 0 instead of moving back to -1; after AfterLastRow with rowCount 5 it
            // moves to row 4.
            if(currentUpdateRow < 1) return false;
            currentUpdateRow--;
            fetchRecipient();
            return true;
        }


        public int GetRowCount() {
            return rowCount;
        }

        public void CommitRowUpdate() {
            if(currentRecipient == null) throw new DataException("recipient deleted");
            RecipientUpdate update = recipientContext.createRecipientUpdate(currentRecipient, changedAttrs);
            try {
                RecipientDataHolder ret = service.updateRecipient(_sessionId(), _refId(), update);
                // Each listed update error becomes its matching exception; types not listed fall
                // through and the commit goes on.
                if(ret.updExcDesc != null) {
                    UpdExcDesc updExcDesc = ret.updExcDesc;
                    switch((UpdateExcetionType)updExcDesc.type) {
                        case UpdateExcetionType.ILLEGAL_VALUE:
                            throw new IllegalValueException(updExcDesc.source, updExcDesc.msg);
                        case UpdateExcetionType.DUPLICATE_KEY:
                            throw new DuplicateKeyException(updExcDesc.msg);
                        case UpdateExcetionType.BLACK_LIST:
                            throw new BlackListException(updExcDesc.msg);
                        case UpdateExcetionType.RECIPIENT_NOT_FOUND:
                            throw new DataException("recipient deleted");
                    }
                }
                // The server's row replaces the edited copy, and origin is cleared so the next
                // write starts a new copy.
                currentRecipient = ret.value;
                originRecipient = null;

                // An id of 0 counts as a new row: rowCount grows and the row is stored through the
                // array form of setBuffer; otherwise the single-object form is used.
                if(update.id == 0) {
                    rowCount++;
                    buffer.setBuffer(currentUpdateRow, new RecipientData[] { currentRecipient });
                } else {
                    buffer.setBuffer(currentUpdateRow, currentRecipient);
                }
                // Reloads from the buffer so currentRecipient matches what is cached.
                fetchRecipient();
            } catch (SoapException e) {
                _notify(e);
            }
        }

        public void DeleteRow() {
            DeleteRows(new IndexSelection(currentUpdateRow));
        }

        public void DeleteRows(IndexSelection selection) {
            SelectionUtils.checkIndex(selection, rowCount);
            try {
                // The server returns the remaining row count; the buffered indexes no longer
                // match, so the cache is cleared and the cursor goes before the first row,
                // dropping any pending edits.
                rowCount = service.deleteRecipients(_sessionId(), _refId(), SelectionUtils.convertToArray(selection));
                buffer.clear();
                BeforeFirstRow();
            } catch (SoapException e) {
                _notify(e);
            }
        }

        public bool IsRowDeleted() {
            return currentRecipient == null;
        }

        /// <summary>
        /// Applies the date to every row on the server. The buffer is cleared in finally whether or
        /// not the call succeeds, but currentRecipient keeps its old values until the cursor moves.
        /// </summary>
        public bool SetResubscribe(TDatetime subscriptionDate) {
            try {
                return service.setAttributeValue1(_sessionId(), _refId(), subscriptionDate);
            } catch (SoapException e) {
                _notify(e);
                return false;
            } finally {
                buffer.clear();
            }
        }

        /// <summary>
        /// Same as above but limited to the selected rows; returns false after a SOAP fault is
        /// notified.
        /// </summary>
        public bool SetResubscribe(TDatetime subscriptionDate, IndexSelection selection) {
            try {
                return service.setAttributeValue2(_sessionId(), _refId(), subscriptionDate, SelectionUtils.convertToArray(selection));
            } catch (SoapException e) {
                _notify(e);
                return false;
            } finally {
                buffer.clear();
            }
        }


        public int GetId() {
            return currentRecipient.id;
        }

        public string GetString(Attr attr) {
            return checkReadAccess(attr).getString(currentRecipient);
        }

        public TBoolean GetBoolean(Attr attr) {
            return checkReadAccess(attr).getBoolean(currentRecipient);
        }

        public TInteger GetInteger(Attr attr) {
            return checkReadAccess(attr).getInteger(currentRecipient);
        }

        public TDouble GetDouble(Attr attr) {
            return checkReadAccess(attr).getDouble(currentRecipient);
        }

        public TDate GetDate(Attr attr) {
            return checkReadAccess(attr).getDate(currentRecipient);
        }

        public TTime GetTime(Attr attr) {
            return checkReadAccess(attr).getTime(currentRecipient);
        }

        public TDatetime GetDatetime(Attr attr) {
            return checkReadAccess(attr).getDatetime(currentRecipient);
        }

        public object GetObject(Attr attr) {
            return checkReadAccess(attr).getObject(currentRecipient);
        }

        public void Close() {
            _release(true);
        }

        /// <summary>
        /// Attributes that aren't a ContextAttribute fail the cast, and the context is compared by
        /// reference, so an attribute from another recipient context is rejected.
        /// </summary>
        private ContextAttribute checkReadAccess(Attr attr) {
            if(currentRecipient == null) throw new DataException("recipient deleted");
            ContextAttribute attribute = (ContextAttribute)attr;
            if((object)attribute.GetContext() != (object)recipientContext) throw new APIException("wrong context");
            return attribute;
        }

        /// <summary>
        /// Copy-on-write: the first write since the last fetch or commit moves the current row to
        /// originRecipient, clones each non-null value array into a new row with the same id and
        /// clears changedAttrs. Later writes reuse that copy.
        /// </summary>
        private ContextAttribute checkWriteAccess(Attr attr) {
            if(currentRecipient == null) throw new DataException("recipient deleted");
            if(originRecipient == null) {
                TString[] stringTmp;
                TBoolean[] booleanTmp;
                TInteger[] integerTmp;
                TDouble[] doubleTmp;
                TDatetime[] datetimeTmp;
                TDate[] dateTmp;
                TTime[] timeTmp;
                originRecipient = currentRecipient;
                currentRecipient = new RecipientData();
                currentRecipient.id = originRecipient.id;
                if((stringTmp = originRecipient.stringData) != null) currentRecipient.stringData = (TString[])stringTmp.Clone();
                if((booleanTmp = originRecipient.booleanData) != null) currentRecipient.booleanData = (TBoolean[])booleanTmp.Clone();
                if((integerTmp = originRecipient.integerData) != null) currentRecipient.integerData = (TInteger[])integerTmp.Clone();
                if((doubleTmp = originRecipient.doubleData) != null) currentRecipient.doubleData = (TDouble[])doubleTmp.Clone();
                if((datetimeTmp = originRecipient.datetimeData) != null) currentRecipient.datetimeData = (TDatetime[])datetimeTmp.Clone();
                if((dateTmp = originRecipient.dateData) != null) currentRecipient.dateData = (TDate[])dateTmp.Clone();
                if((timeTmp = originRecipient.timeData) != null) currentRecipient.timeData = (TTime[])timeTmp.Clone();
                fill(changedAttrs, false);
            }
            ContextAttribute attribute = (ContextAttribute)attr;
            if((object)attribute.GetContext() != (object)recipientContext) throw new APIException("wrong context");
            return attribute;
        }


        /// <summary>
        /// Clearing both references drops pending edits; the buffer is tried first and the service
        /// is called only when the row is not cached.
        /// </summary>
        protected void fetchRecipient() {
            originRecipient = null;
            currentRecipient = null;
            try {
                currentRecipient = (RecipientData)buffer.getObject(currentUpdateRow);
            } catch (System.IndexOutOfRangeException) {
                try {
                    // Moving forward fetches just this row. Moving back asks with count -1 and
                    // stores the result so its last element lands on currentUpdateRow, e.g. row 10
                    // with 4 rows returned fills indexes 7 to 10.
                    if(currentUpdateRow >= lastAccessedIndex) {
                        buffer.setBuffer(currentUpdateRow, service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, 1));
                    } else {
                        RecipientData[] recipients = service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, -1);
                        buffer.setBuffer(currentUpdateRow - recipients.Length + 1, recipients);
                    }
                    lastAccessedIndex = currentUpdateRow;
                } catch (SoapException e) {
                    _notify(e);
                }
                // If the row is still missing after the fetch, for example after a notified SOAP
                // fault, this second read throws APIException wrapping the miss.
                try {
                    currentRecipient = (RecipientData)buffer.getObject(currentUpdateRow);
                } catch (System.IndexOutOfRangeException e) {
                    throw new APIException("implementation error in RecipientResultSetImpl", e);
                }
            }
        }

        /// <summary>
        /// Changes only the current row's copy; it reaches the server on CommitRowUpdate. A null
        /// date writes back the current value, which still flags the attribute as changed. A
        /// missing subscription attribute for the list becomes a DataException.
        /// </summary>
        public void Resubscribe(TDatetime subscriptionDate) {
            try {
                Attr subAttr = recipientContext.GetMetaData().GetSubscriptionAttribute(listContext);
                updateDatetime(subAttr, subscriptionDate == null ? GetDatetime(subAttr) : subscriptionDate);
            } catch (AttributeNotFoundException) {
                throw new DataException("list deleted?!");
            }
        }

        private void updateDatetime(Attr attr, TDatetime value) {
            // checkWriteAccess makes sure an edit copy exists before the value and its changed
            // flag are set on it.
            checkWriteAccess(attr).updateDatetime(currentRecipient, changedAttrs, value);
        }

        private void fill(bool[] ba, bool b) {
            for(int i = 0; i < ba.Length; i++) ba[i] = b;
        }
    }
}
