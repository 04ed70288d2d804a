/*
 * Implements a scrollable, updatable cursor over a recipient row set held on the server and
 * reached through the remote reference given to the base class. Fetched rows are cached in an
 * IndexedBuffer. Positioning methods set currentUpdateRow and call fetchRecipient, which reads the
 * cache and on a miss fetches a block from RecipientService. Reads pass checkReadAccess to the
 * attribute's typed getter. Writes pass checkWriteAccess, which on the first write copies the row,
 * so originRecipient stays as fetched while the copy and the changedAttrs flags change.
 * CommitRowUpdate sends the copy and flags, caches the returned row and re-reads it;
 * RollbackRowUpdate just re-reads, which drops the copy.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using TDate = Com.Zaltetia.Xpro.Api.TDate;
using TDatetime = Com.Zaltetia.Xpro.Api.TDatetime;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class RecipientRowSetImpl : RemoteObject, RecipientRowSet
    {
        protected readonly RecipientServiceSoap service;

        protected readonly RecipientContextImpl recipientContext;

        /// <summary>
        /// Starts at the server's count; an insert commit adds one and a delete replaces it with
        /// the count the server returns.
        /// </summary>
        protected int rowCount;

        /// <summary>
        /// Set by MoveToInsertRow and cleared by RollbackRowUpdate, which a successful commit also
        /// calls; while set, Next and Previous refuse to move.
        /// </summary>
        protected bool insertMode;

        /// <summary>
        /// Runs from -1, before the first row, to rowCount, after the last row or on the insert
        /// row.
        /// </summary>
        protected int currentUpdateRow = -1;

        /// <summary>
        /// The row the accessors act on: the cached object itself, or after the first write a
        /// private copy of it; null before the first row, after the last and after a delete.
        /// </summary>
        protected RecipientData currentRecipient;

        /// <summary>
        /// for comparison whether the user really made an update
        /// </summary>
        protected RecipientData originRecipient;

        /// <summary>
        /// Stores which attributes were really changed by the user
        /// </summary>
        protected readonly bool[] changedAttrs;

        /// <summary>
        /// Rows cached by index; cleared whenever a server-side change may shift or alter rows, as
        /// in deletes and SetAttributeValue.
        /// </summary>
        protected readonly IndexedBuffer buffer = new IndexedBuffer();

        /// <summary>
        /// Index of the last server fetch, which fetchRecipient uses to pick the fetch direction;
        /// at -1 the first miss always fetches downwards.
        /// </summary>
        protected int lastAccessedIndex = -1;

        /// <summary>
        /// Any rows sent with the row set are cached from index 0; changedAttrs gets one flag per
        /// updateable attribute, matching the attributes' arrayIndex values.
        /// </summary>
        public RecipientRowSetImpl(RecipientContextImpl recipientManager, RowSetData rowSet) : base(recipientManager._remoteRef(), rowSet.remoteRefId) {
            recipientContext = recipientManager;
            service = (RecipientServiceSoap) recipientManager._remoteRef().getService("RecipientService");
            rowCount = rowSet.rowCount;
            changedAttrs = new bool[recipientManager.GetUpdateableAttributeCount()];
            if ((rowSet.data != null) && (rowSet.data.Length > 0)) {
                buffer.setBuffer(0, rowSet.data);
            }
        }

        #region RecipientRowSet methods

        public void BeforeFirstRow() {
            currentUpdateRow = -1;
            currentRecipient = null;
            originRecipient = null;
        }

        /// <summary>
        /// From here Previous goes to row rowCount - 1, or returns false when rowCount is 0.
        /// </summary>
        public void AfterLastRow() {
            currentUpdateRow = rowCount;
            currentRecipient = null;
            originRecipient = null;
        }

        /// <summary>
        /// Only 0 to rowCount - 1 is allowed; the insert row is reached only through
        /// MoveToInsertRow.
        /// </summary>
        public void SetRow(int row) {
            if ((row < 0) || (row >= rowCount))
                throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
            currentUpdateRow = row;
            fetchRecipient();
        }

        public int GetRow() {
            return currentUpdateRow;
        }

        /// <summary>
        /// Example: with rowCount 3 at row 2, 2 &gt;= 2, so it returns false and stays put; from -1
        /// it moves to row 0. An uncommitted edit is dropped by fetchRecipient.
        /// </summary>
        public bool Next() {
            if (insertMode || (currentUpdateRow >= (rowCount - 1)))
                return false;
            currentUpdateRow += 1;
            fetchRecipient();
            return true;
        }

        public bool Previous() {
            if (insertMode || (currentUpdateRow < 1))
                return false;
            currentUpdateRow -= 1;
            fetchRecipient();
            return true;
        }

        public int GetRowCount() {
            return rowCount;
        }

        /// <summary>
        /// Before the first row, after the last or after a delete there is no row, and this throws.
        /// </summary>
        public void CommitRowUpdate() {
            if (currentRecipient == null) {
                throw new DataException("recipient deleted");
            }
            RecipientUpdate recipientUpdate = recipientContext.createRecipientUpdate(currentRecipient, changedAttrs);
            try {
                RecipientDataHolder recipientHolder = service.updateRecipient(_sessionId(), _refId(), recipientUpdate);
                UpdExcDesc excDesc = recipientHolder.updExcDesc;
                // An error description is mapped to a matching exception; any other type goes to
                // default and the result is used as a success.
                if (excDesc != null) {
                    switch ((UpdateExcetionType) excDesc.type) {
                        case UpdateExcetionType.ILLEGAL_VALUE:
                            throw new IllegalValueException(excDesc.source, excDesc.msg);
                        case UpdateExcetionType.DUPLICATE_KEY:
                            throw new DuplicateKeyException(excDesc.msg);
                        case UpdateExcetionType.BLACK_LIST:
                            throw new BlackListException(excDesc.msg);
                        case UpdateExcetionType.RECIPIENT_NOT_FOUND:
                            throw new DataException("recipient deleted");
                        default:
                            break;
                    }
                }
                currentRecipient = recipientHolder.value;
                originRecipient = null;
                // An update with id 0 counts as an insert. Example: with rowCount 10 the insert
                // row is 10; rowCount becomes 11, the returned row is cached at 10, and
                // RollbackRowUpdate finds 10 in range and re-reads it from the cache.
                if (recipientUpdate.id == 0) {
                    // inserted
                    rowCount++;
                    buffer.setBuffer(currentUpdateRow, new[] { currentRecipient });
                } else
                    buffer.setBuffer(currentUpdateRow, currentRecipient);

                // Leaves insert mode and reloads through fetchRecipient, so the row seen
                // afterwards is the one the server returned.
                RollbackRowUpdate();
            } catch (System.Web.Services.Protocols.SoapException e) {
                _notify(e);
            }
        }

        /// <summary>
        /// The cached object was never changed, because checkWriteAccess edits a copy, so
        /// re-reading it restores the fetched values. An uncommitted insert row lies at rowCount,
        /// out of range, so it is just cleared.
        /// </summary>
        public void RollbackRowUpdate() {
            if (insertMode) {
                insertMode = false;
                if ((currentUpdateRow < 0) || (currentUpdateRow >= rowCount)) {
                    currentRecipient = null;
                    originRecipient = null;
                } else {
                    fetchRecipient();
                }
            } else
                fetchRecipient();
        }

        public void DeleteRow() {
            DeleteRows(new IndexSelection(currentUpdateRow));
        }

        public void DeleteRows(IndexSelection selection) {
            // The server returns the new row count; the cache is cleared because indexes after a
            // deleted row shift, and the cursor goes back before the first row.
            SelectionUtils.checkIndex(selection, rowCount);
            try {
                rowCount = service.deleteRecipients(_sessionId(), _refId(), SelectionUtils.convertToArray(selection));
                buffer.clear();
                BeforeFirstRow();
            } catch (System.Web.Services.Protocols.SoapException e) {
                _notify(e);
            }
        }

        /// <summary>
        /// The blank row comes from the context and sits one past the last row; the flags are
        /// cleared so only fields set for this insert are marked.
        /// </summary>
        public void MoveToInsertRow() {
            insertMode = true;
            currentUpdateRow = rowCount;
            originRecipient = null;
            currentRecipient = recipientContext.createNewRecipientData();
            // clear changes done in previous inserts
            fill(changedAttrs, false);
        }

        /// <summary>
        /// Fill the array <code>ba</code> with the value <code>b</code>.
        /// </summary>
        private void fill(bool[] ba, bool b) {
            for (var i = 0; i < ba.Length; i++)
                ba[i] = b;
        }

        public bool IsRowDeleted() {
            return (currentRecipient == null);
        }

        /// <summary>
        /// The change is made on the server from an AttrUpdate, not in currentRecipient. The cache
        /// is cleared in finally, even when the call fails, so rows are fetched again afterwards.
        /// </summary>
        public bool SetAttributeValue(Attr attr, object newValue) {
            try {
                return service.setAttributeValue1(_sessionId(), _refId(), ((ContextAttribute) attr).createAttrUpdate(newValue));
            } catch (System.Web.Services.Protocols.SoapException e) {
                _notify(e);
                return false;
            } finally {
                buffer.clear();
            }
        }

        public bool SetAttributeValue(Attr attr, object newValue, IndexSelection selection) {
            try {
                return service.setAttributeValue2(_sessionId(), _refId(), ((ContextAttribute) attr).createAttrUpdate(newValue), SelectionUtils.convertToArray(selection));
            } catch (System.Web.Services.Protocols.SoapException e) {
                _notify(e);
                return false;
            } finally {
                buffer.clear();
            }
        }

        public int GetId() {
            return currentRecipient.id;
        }

        /// <summary>
        /// Every getter passes checkReadAccess first, and a type mismatch is then raised by the
        /// attribute's base default.
        /// </summary>
        public string GetString(Attr attr) {
            return checkReadAccess(attr).getString(currentRecipient);
        }

        public Api.TBoolean GetBoolean(Attr attr) {
            return checkReadAccess(attr).getBoolean(currentRecipient);
        }

        public Api.TInteger GetInteger(Attr attr) {
            return checkReadAccess(attr).getInteger(currentRecipient);
        }

        public Api.TDouble GetDouble(Attr attr) {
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

        /// <summary>
        /// checkWriteAccess runs first, so the first update on a row creates the working copy that
        /// this write then changes.
        /// </summary>
        public void UpdateString(Attr attr, string value) {
            checkWriteAccess(attr).updateString(currentRecipient, changedAttrs, value);
        }

        public void UpdateBoolean(Attr attr, Api.TBoolean value) {
            checkWriteAccess(attr).updateBoolean(currentRecipient, changedAttrs, value);
        }

        public void UpdateInteger(Attr attr, Api.TInteger value) {
            checkWriteAccess(attr).updateInteger(currentRecipient, changedAttrs, value);
        }

        public void UpdateDouble(Attr attr, Api.TDouble value) {
            checkWriteAccess(attr).updateDouble(currentRecipient, changedAttrs, value);
        }

        public void UpdateDate(Attr attr, TDate value) {
            checkWriteAccess(attr).updateDate(currentRecipient, changedAttrs, value);
        }

        public void UpdateTime(Attr attr, TTime value) {
            checkWriteAccess(attr).updateTime(currentRecipient, changedAttrs, value);
        }

        public void UpdateDatetime(Attr attr, TDatetime value) {
            checkWriteAccess(attr).updateDatetime(currentRecipient, changedAttrs, value);
        }

        public void UpdateObject(Attr attr, object value) {
            checkWriteAccess(attr).updateObject(currentRecipient, changedAttrs, value);
        }

        public RecipientContext GetContext() {
            return recipientContext;
        }

        public RecipientMetaData GetMetaData() {
            return recipientContext.GetMetaData();
        }

        public void Close() {
            _release(true);
        }

        /// <summary>
        /// checks if attribute can be accessed
        /// </summary>
        /// <returns>a ContextAttribute or throws an exception</returns>
        private ContextAttribute checkReadAccess(Attr attr) {
            if (currentRecipient == null) {
                throw new DataException("recipient deleted");
            }
            // The cast throws InvalidCastException for an Attr that is not a ContextAttribute. The
            // context check compares references, so an attribute of another RecipientContextImpl
            // is refused.
            var attribute = (ContextAttribute) attr;
            if (attribute.GetContext() != recipientContext) {
                throw new APIException("wrong context");
            }
            return attribute;
        }
        
        /// <summary>
        /// checks if attribute can be accessed and prepares updating
        /// </summary>
        /// <returns>a ContextAttribute or throws an exception</returns>
        private ContextAttribute checkWriteAccess(Attr attr) {
            if (currentRecipient == null) {
                throw new DataException("recipient deleted");
            }

            // Copy-on-write: only the first write after a fetch copies, and the flags are reset
            // then; later writes find originRecipient set and change the copy directly.
            if (originRecipient == null) {
                // user want to change data thus copy the current data
                originRecipient = currentRecipient;
                // we need new object and not only
                // a new reference - thus we have
                // to copy it
                currentRecipient = new RecipientData();
                currentRecipient.id = originRecipient.id;
                Apiservice.TString[] stringData = originRecipient.stringData;
                if (stringData != null) {
                    // Array.Clone is shallow: the arrays are new but share their elements. The
                    // updaters replace whole elements, so originRecipient keeps its values.
                    currentRecipient.stringData = (Apiservice.TString[]) stringData.Clone();
                }
                Api.TBoolean[] booleanData = originRecipient.booleanData;
                if (booleanData != null) {
                    currentRecipient.booleanData = (Api.TBoolean[]) booleanData.Clone();
                }
                Api.TInteger[] integerData = originRecipient.integerData;
                if (integerData != null) {
                    currentRecipient.integerData = (Api.TInteger[]) integerData.Clone();
                }
                Api.TDouble[] doubleData = originRecipient.doubleData;
                if (doubleData != null) {
                    currentRecipient.doubleData = (Api.TDouble[]) doubleData.Clone();
                }
                TDatetime[] datetimeData = originRecipient.datetimeData;
                if (datetimeData != null) {
                    currentRecipient.datetimeData = (TDatetime[]) datetimeData.Clone();
                }
                TDate[] dateData = originRecipient.dateData;
                if (dateData != null) {
                    currentRecipient.dateData = (TDate[]) dateData.Clone();
                }
                TTime[] timeData = originRecipient.timeData;
                if (timeData != null) {
                    currentRecipient.timeData = (TTime[]) timeData.Clone();
                }
                // clear changed status because all data was copied
                fill(changedAttrs, false);
            }
            var attribute = (ContextAttribute) attr;
            if (attribute.GetContext() != recipientContext) {
                throw new APIException("wrong context");
            }
            return attribute;
        }

        /// <summary>
        /// fetchs a row from server
        /// </summary>
        protected void fetchRecipient() {
            // delete [previous] working copy - thus we can check
            // if user as made changes to row
            originRecipient = null;
            // Clearing both first means a failed lookup leaves the cursor on no row rather than on
            // the previous one.
            currentRecipient = null;
            // fetch pre-fetched RecipientData
            try {
                // A cache miss surfaces as IndexOutOfRangeException from getObject, which triggers
                // a server fetch.
                currentRecipient = (RecipientData) buffer.getObject(currentUpdateRow);
            } catch (IndexOutOfRangeException) {
                // fetch new rows
                try {
                    // Moving down fetches rows starting at currentUpdateRow; moving up fetches
                    // rows ending at it. Example: at row 50, if 20 rows come back, they are stored
                    // at 31 to 50, so row 50 is the last one cached.
                    if (currentUpdateRow >= lastAccessedIndex) {
                        // scroll downwards
                        buffer.setBuffer(currentUpdateRow, service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, 1));
                    } else {
                        // scroll upwards
                        var buf = service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, -1);
                        // the beginning of the buffer here is important,
                        // because in other cases we have no guarantee
                        // that currentUpdatedRow is in buffer, we need this because
                        // of the above: if cUR is not in buffer, the user programm
                        // will go crazy. So here we need that the last element
                        // of buffer is cUR
                        buffer.setBuffer(currentUpdateRow - buf.Length + 1, buf);
                    }
                    lastAccessedIndex = currentUpdateRow;
                } catch (System.Web.Services.Protocols.SoapException ex) {
                    _notify(ex);
                }
                try {
                    // A second miss is wrapped in an APIException, and currentRecipient stays
                    // null.
                    currentRecipient = (RecipientData) buffer.getObject(currentUpdateRow);
                } catch (IndexOutOfRangeException ex) {
                    throw new APIException("implementation error in RecipientResultSetImpl", ex);
                }
            }
        }

        #endregion
    }
}
