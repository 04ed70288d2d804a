/*
 * Scrollable cursor over click rows held on the server under a remote reference. The constructor
 * takes the row count and any rows sent with the first response, and it builds one AttrGetter per
 * requested attribute. Next, Previous and SetRow move currentRow, and then fetchClick loads that
 * row from the local IndexedBuffer, asking the DataAccessService only when the row is not already
 * buffered. The fixed click fields and the attribute reads all use currentClick. They throw
 * DataException while it is null: before the first move, after BeforeFirstRow or AfterLastRow, and
 * after a failed load.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;


namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess {
    /// <seealso cref="Com.Zaltetia.Xpro.Api.DataAccess.ClickDataRowSet" />
    class ClickDataRowSetImpl : RemoteObject, ClickDataRowSet {
        private int rowCount;
        private ClickDTO currentClick;
        private DataAccessServiceSoap service;
        private RecipientContext recipientContext;
        protected readonly IndexedBuffer buffer = new IndexedBuffer();
        /// <summary>
        /// -1 means before the first row; valid rows run from 0 to rowCount-1.
        /// </summary>
        private int currentRow = -1;
        /// <summary>
        /// Row index of the last server fetch; fetchClick compares against it to choose between a
        /// forward and a backward request.
        /// </summary>
        protected int lastAccessedIndex = -1;
        /// <summary>
        /// Keyed by the Attr objects themselves and filled once in the constructor; it maps each
        /// attribute to its getter.
        /// </summary>
        private Hashtable attrGetterMapping = new Hashtable();


        public ClickDataRowSetImpl(SessionContext sc, RecipientContext rc, Attr[] attrs, ClickRowSetData result) : base(sc, result.remoteRefId) {
            this.rowCount = result.rowCount;
            this.service = (DataAccessServiceSoap) sc.getService("DataAccessService");
            this.recipientContext = rc;

            // A null attrs array leaves the mapping empty, so every attribute read later fails
            // with "attribute not in fetch profile".
            if (attrs != null) {
                for (int i = 0; i < attrs.Length; i++) {
                    AttrGetter getter = AttrGetter.create(attrs[i]);
                    // typedIndices is read in step with attrs, so it must have at least
                    // attrs.Length entries.
                    getter.typedIndex = result.typedIndices[i];
                    // Hashtable.Add throws ArgumentException if the same attribute appears twice
                    // in attrs.
                    this.attrGetterMapping.Add(attrs[i], getter);
                }
            }

            if ((result.data != null) && (result.data.Length > 0)) {
                // Rows that came with the first response are stored from index 0, which saves a
                // round trip for the first rows.
                buffer.setBuffer(0, result.data);
            }
        }

        public TBoolean GetBoolean(Attr attr) {
            return checkReadAccess(attr).getBoolean(currentClick);
        }

        public int GetClickId() {
            this.checkExists();
            return currentClick.clickId;
        }

        public DateTime GetClickTimestamp() {
            this.checkExists();
            return TConvert.convert(currentClick.clickTimestamp);
        }


        public TDate GetDate(Attr attr) {
            return checkReadAccess(attr).getDate(currentClick);
        }


        public TDatetime GetDatetime(Attr attr) {
            return checkReadAccess(attr).getDateTime(currentClick);
        }

        public TDouble GetDouble(Attr attr) {
            return this.checkReadAccess(attr).getDouble(this.currentClick);
        }


        public TInteger GetInteger(Attr attr) {
            return checkReadAccess(attr).getInteger(currentClick);
        }

        public int GetLinkId() {
            this.checkExists();
            return currentClick.linkId;
        }

        public int GetRecipientId() {
            this.checkExists();
            return currentClick.recipientId;
        }

        public Api.DataAccess.RecipientState GetRecipientState() {
            this.checkExists();
            // The integer from the DTO is cast straight to the enum with no range check.
            return (Api.DataAccess.RecipientState) currentClick.recipientState;
        }
        public string GetRemoteHost() {
            this.checkExists();
            return TConvert.convert(currentClick.remoteHost);
        }

        public string GetString(Attr attr) {
            return checkReadAccess(attr).getString(currentClick);
        }

        public TTime GetTime(Attr attr) {
            return checkReadAccess(attr).getTime(currentClick);
        }
        public string GetUserAgent() {
            this.checkExists();
            return TConvert.convert(currentClick.userAgent);
        }

        public object GetObject(Attr attr) {
            return checkReadAccess(attr).getObject(currentClick);
        }

        public int GetRow() {
            return this.currentRow;
        }

        public int GetRowCount() {
            return this.rowCount;
        }

        public bool Next() {
            // From row rowCount-1 there is no next row; with rowCount 0 this returns false even
            // from -1.
            if (this.currentRow >= (rowCount - 1)) {
                return false;
            } else {
                currentRow++;
                fetchClick();
                return true;
            }
        }

        public bool Previous() {
            // Previous stops at row 0 and never returns to -1; BeforeFirstRow does that.
            if (currentRow < 1) {
                return false;
            } else {
                currentRow--;
                fetchClick();
                return true;
            }
        }
        public void SetRow(int row) {
            if ((row < 0) || (row >= rowCount)) {
                throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
            } else {
                currentRow = row;
                fetchClick();
            }
        }

        public void Close() {
            this._release(true);
        }


        private void fetchClick() {
            // Cleared first, so a failed load leaves no stale row from the previous position.
            currentClick = null;
            try {
                currentClick = (ClickDTO) buffer.getObject(currentRow);
            } catch (IndexOutOfRangeException) {
                try {
                    if (currentRow >= lastAccessedIndex) {
                        // Forward request (direction 1); the returned block is stored starting at
                        // currentRow.
                        buffer.setBuffer(currentRow, service.fetchClick(this._createCxt(), this._refId(), currentRow, 1));
                    } else {
                        // Backward request (direction -1). The block is placed so that its last
                        // element lands on currentRow; for example, currentRow 10 with 4 clicks
                        // returned fills buffer rows 7 to 10.
                        object[] clicks = service.fetchClick(this._createCxt(), this._refId(), currentRow, -1);
                        buffer.setBuffer(currentRow - clicks.Length + 1, clicks);
                    }
                    lastAccessedIndex = currentRow;
                } catch (SoapException e) {
                    // The SOAP fault goes to _notify. If that returns, the second buffer read
                    // below decides the outcome.
                    this._notify(e);
                }
                try {
                    currentClick = (ClickDTO) buffer.getObject(currentRow);
                } catch (IndexOutOfRangeException e) {
                    // If the row is still missing after the service call, the failure surfaces as
                    // an APIException.
                    throw new APIException("implementation error in ClickDataRowSetImpl", e);
                }
            }
        }


        private AttrGetter checkReadAccess(Attr attr) {
            if (currentClick == null) {
                throw new DataException("click deleted");
            } else {
                // attr must be a ContextAttribute, or this cast throws InvalidCastException.
                ContextAttribute ca = (ContextAttribute) attr;
                // This is a reference comparison: the attribute must belong to the same
                // RecipientContext instance this row set was built with.
                if (ca.GetContext() == this.recipientContext) {
                    // The Hashtable indexer returns null for an unknown key, and that null becomes
                    // the fetch-profile error below.
                    AttrGetter getter = (AttrGetter) this.attrGetterMapping[attr];
                    if (getter == null) {
                        throw new APIException("attribute not in fetch profile");
                    } else {
                        return getter;
                    }
                } else {
                    throw new APIException("wrong context");
                }
            }
        }

        private void checkExists() {
            if (this.currentClick == null) {
                throw new DataException("click deleted");
            }
        }
        public void AfterLastRow() {
            // Setting currentRow to rowCount puts the cursor past the end, so Next returns false
            // and Previous moves to the last row.
            currentRow = rowCount;
            currentClick = null;
        }
        public void BeforeFirstRow() {
            // From -1, the next call to Next moves to row 0.
            currentRow = -1;
            currentClick = null;
        }
    }
}
