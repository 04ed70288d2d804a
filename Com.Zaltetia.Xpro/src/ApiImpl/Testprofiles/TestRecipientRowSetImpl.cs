/*
 * Keeps a scrollable, editable cursor over test recipients that live on a server and are reached
 * through a remote reference. Rows are cached in an IndexedBuffer, and on a cache miss
 * fetchRecipient pulls them through the SOAP service. Edits follow copy-on-write: the first write
 * after moving to a row copies the buffered holder into a working copy and clears the
 * changed-attribute flags. CommitRowUpdate sends the working copy to the server and stores the
 * reply in the buffer. RollbackRowUpdate throws the working copy away by reloading the row from
 * the buffer.
 */
using System;

using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Testprofiles;
using Com.Zaltetia.Xpro.Apiservice.Testprofiles;
using Com.Zaltetia.Xpro.ApiImpl;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;

namespace Com.Zaltetia.Xpro.ApiImpl.Testprofiles
{
	/// <summary>
	/// Row cursor over remote test recipients; callers move the cursor first, then read, write and
	/// commit the current row.
	/// </summary>
	internal class TestRecipientRowSetImpl : RemoteObject, TestRecipientRowSet
	{
		/// <summary>
		/// Holder the getters and updaters work on; after the first write it is the working copy
		/// rather than the buffered instance, and null means no row or a deleted row.
		/// </summary>
		protected TestRecipientRowSetImpl.TestrecipientHolder currentRecipient;
		protected Com.Zaltetia.Xpro.ApiImpl.Util.IndexedBuffer buffer = new Com.Zaltetia.Xpro.ApiImpl.Util.IndexedBuffer();
		/// <summary>
		/// Non-null only while a working copy exists; it keeps the buffered holder so that
		/// checkWriteAccess copies it just once per row visit.
		/// </summary>
		protected TestRecipientRowSetImpl.TestrecipientHolder originRecipient;
		protected TestrecipientServiceSoap service;
		/// <summary>
		/// One flag per updateable attribute, sized from the recipient context; the update methods
		/// set flags and checkWriteAccess and MoveToInsertRow clear them.
		/// </summary>
		protected bool[] changedAttrs;
		protected Com.Zaltetia.Xpro.Api.Recipient.RecipientContext recipientContext;
		/// <summary>
		/// Cursor position, from -1 (before the first row) up to rowCount (after the last row, or
		/// the insert row).
		/// </summary>
		protected int currentUpdateRow = -1;
		/// <summary>
		/// Row of the previous server fetch; fetchRecipient compares against it to choose the fetch
		/// direction.
		/// </summary>
		protected int lastAccessedIndex = -1;
		/// <summary>
		/// While true, Next and Previous refuse to move, and RollbackRowUpdate leaves insert mode
		/// instead of only reloading.
		/// </summary>
		protected bool insertMode = false;
		protected int rowCount;
		/// <summary>
		/// Any rows that come with the initial data are cached from index 0, so the first rows need
		/// no fetch; the cursor starts before the first row.
		/// </summary>
		public TestRecipientRowSetImpl(SessionContext sc, 
			Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, 
			RowSetData data) : base(sc, data.remoteRefId)
		{
			this.recipientContext = rc;
			this.service = (TestrecipientServiceSoap) sc.getService("TestrecipientService");
			this.rowCount = data.rowCount;
			this.changedAttrs = new bool[((Com.Zaltetia.Xpro.ApiImpl.Recipient.RecipientContextImpl) rc).GetUpdateableAttributeCount()];
			if (data.data != null && data.data.Length > 0)
			{
				this.buffer.setBuffer(0, this.convert(data.data));
			}
		}
		/// <summary>
		/// Wraps each server record in a holder one to one; an empty input gives an empty array.
		/// </summary>
		private TestRecipientRowSetImpl.TestrecipientHolder[] convert(TestrecipientData[] data)
		{
			TestRecipientRowSetImpl.TestrecipientHolder[] array = new TestRecipientRowSetImpl.TestrecipientHolder[data.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = new TestRecipientRowSetImpl.TestrecipientHolder(data[i]);
			}
			return array;
		}
		/// <summary>
		/// Clears the current row, so reads and writes throw "recipient deleted" until the cursor
		/// moves.
		/// </summary>
		public void BeforeFirstRow()
		{
			this.currentUpdateRow = -1;
			this.currentRecipient = null;
			this.originRecipient = null;
		}
		public void AfterLastRow()
		{
			this.currentUpdateRow = this.rowCount;
			this.currentRecipient = null;
			this.originRecipient = null;
		}
		/// <summary>
		/// Only 0..rowCount-1 is accepted; with rowCount 3, SetRow(3) throws and SetRow(2) loads
		/// the last row.
		/// </summary>
		public void SetRow(int row)
		{
			if (row < 0 || row >= this.rowCount)
			{
				throw new System.IndexOutOfRangeException("Index: " + row + ", Size: " + this.rowCount);
			}
			this.currentUpdateRow = row;
			this.fetchRecipient();
		}
		public int GetRow()
		{
			return this.currentUpdateRow;
		}
		/// <summary>
		/// Moves forward one row; from before the first row (-1) it lands on row 0, and with
		/// rowCount 0 the check -1 &gt;= -1 returns false at once.
		/// </summary>
		public bool Next()
		{
			if (this.insertMode || this.currentUpdateRow >= this.rowCount - 1)
			{
				return false;
			}
			this.currentUpdateRow++;
			this.fetchRecipient();
			return true;
		}
		/// <summary>
		/// Moves back one row; from AfterLastRow (rowCount 5, row 5) it lands on row 4, and on row
		/// 0 or before it returns false.
		/// </summary>
		public bool Previous()
		{
			if (this.insertMode || this.currentUpdateRow < 1)
			{
				return false;
			}
			this.currentUpdateRow--;
			this.fetchRecipient();
			return true;
		}
		public int GetRowCount()
		{
			return this.rowCount;
		}
		/// <summary>
		/// Sends the working copy built from changedAttrs to the server, turns the error types
		/// handled here into API exceptions, and stores the returned record in the buffer.
		/// </summary>
		public void CommitRowUpdate()
		{
			if (this.currentRecipient == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
			}
			Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientUpdate recipientUpdate = ((Com.Zaltetia.Xpro.ApiImpl.Recipient.RecipientContextImpl) this.recipientContext).createRecipientUpdate(this.currentRecipient.getRecipient(), this.changedAttrs);
			try
			{
				TestrecipientDataHolder testrecipientDataHolder = this.service.updateRecipient(this._sessionId(), this._refId(), this.createTestrecipientUpdate(recipientUpdate));
				if (testrecipientDataHolder.updExcDesc != null)
				{
					Com.Zaltetia.Xpro.Apiservice.Recipient.UpdExcDesc updExcDesc = testrecipientDataHolder.updExcDesc;
					// Each listed error type is raised as its own exception, so nothing is written
					// to the buffer.
					switch ((Com.Zaltetia.Xpro.ApiImpl.Recipient.UpdateExcetionType)updExcDesc.type)
					{
					case Com.Zaltetia.Xpro.ApiImpl.Recipient.UpdateExcetionType.ILLEGAL_VALUE:
						throw new Com.Zaltetia.Xpro.Api.Recipient.IllegalValueException(updExcDesc.source, updExcDesc.msg);
					case Com.Zaltetia.Xpro.ApiImpl.Recipient.UpdateExcetionType.DUPLICATE_KEY:
						throw new Com.Zaltetia.Xpro.Api.Recipient.DuplicateKeyException(updExcDesc.msg);
					case Com.Zaltetia.Xpro.ApiImpl.Recipient.UpdateExcetionType.BLACK_LIST:
						throw new Com.Zaltetia.Xpro.Api.Recipient.BlackListException(updExcDesc.msg);
					case Com.Zaltetia.Xpro.ApiImpl.Recipient.UpdateExcetionType.RECIPIENT_NOT_FOUND:
						throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
					}
				}
				// The server's returned record becomes the current row, and dropping
				// originRecipient ends the working copy.
				this.currentRecipient = new TestRecipientRowSetImpl.TestrecipientHolder(testrecipientDataHolder.value);
				this.originRecipient = null;
				// An id of 0 in the update marks a new row; for example, after MoveToInsertRow
				// with rowCount 5 the cursor is on row 5, so rowCount becomes 6 and slot 5 is
				// filled.
				if (recipientUpdate.id == 0)
				{
					this.rowCount++;
					this.buffer.setBuffer(this.currentUpdateRow, new TestRecipientRowSetImpl.TestrecipientHolder(this.currentRecipient.getTestrecipientData()));
				}
				else
				{
					this.buffer.setBuffer(this.currentUpdateRow, this.currentRecipient);
				}
				// Reloads the row just stored, which also leaves insert mode now that
				// currentUpdateRow is within rowCount.
				this.RollbackRowUpdate();
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				this._notify(ex);
			}
		}
		/// <summary>
		/// Builds the service update: the profile name comes from the current holder's
		/// TestrecipientData, and every other field is copied from the generic recipient update.
		/// </summary>
		private TestrecipientUpdate createTestrecipientUpdate(Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientUpdate ru)
		{
			TestrecipientUpdate testrecipientUpdate = new TestrecipientUpdate();
			testrecipientUpdate.profileDescr = this.currentRecipient.getTestrecipientData().profileDescr;
			testrecipientUpdate.attrIndices = ru.attrIndices;
			testrecipientUpdate.booleanData = ru.booleanData;
			testrecipientUpdate.dateData = ru.dateData;
			testrecipientUpdate.datetimeData = ru.datetimeData;
			testrecipientUpdate.doubleData = ru.doubleData;
			testrecipientUpdate.id = ru.id;
			testrecipientUpdate.integerData = ru.integerData;
			testrecipientUpdate.timeData = ru.timeData;
			testrecipientUpdate.stringData = ru.stringData;
			testrecipientUpdate.typeArrayIndices = ru.typeArrayIndices;
			return testrecipientUpdate;
		}
		/// <summary>
		/// In insert mode a cursor that is still past the last row has no buffered row to return
		/// to, so the row is cleared instead of fetched.
		/// </summary>
		public void RollbackRowUpdate()
		{
			if (this.insertMode)
			{
				this.insertMode = false;
				if (this.currentUpdateRow < 0 || this.currentUpdateRow >= this.rowCount)
				{
					this.currentRecipient = null;
					this.originRecipient = null;
				}
				else
				{
					this.fetchRecipient();
				}
			}
			else
			{
				this.fetchRecipient();
			}
		}
		public void DeleteRow()
		{
			this.DeleteRows(new IndexSelection(this.currentUpdateRow));
		}
		/// <summary>
		/// The server returns the new row count; the whole cache is cleared because row indices
		/// shift, and the cursor goes back before the first row.
		/// </summary>
		public void DeleteRows(IndexSelection selection)
		{
			SelectionUtils.checkIndex(selection, this.rowCount);
			try
			{
				this.rowCount = this.service.deleteRecipients(this._sessionId(), this._refId(), SelectionUtils.convertToArray(selection));
				this.buffer.clear();
				this.BeforeFirstRow();
			}
			catch (System.Web.Services.Protocols.SoapException ex)
			{
				this._notify(ex);
			}
		}
		/// <summary>
		/// Also true before the first row and after the last row, since those positions clear
		/// currentRecipient.
		/// </summary>
		public bool IsRowDeleted()
		{
			return this.currentRecipient == null;
		}
		public int GetId()
		{
			return this.currentRecipient.getRecipient().id;
		}
		/// <summary>
		/// Reads go through the current holder, so after a write they show the uncommitted
		/// working-copy value.
		/// </summary>
		public string GetString(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getString(this.currentRecipient.getRecipient());
		}
		public TBoolean GetBoolean(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getBoolean(this.currentRecipient.getRecipient());
		}
		public TInteger GetInteger(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getInteger(this.currentRecipient.getRecipient());
		}
		public TDouble GetDouble(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getDouble(this.currentRecipient.getRecipient());
		}
		public TDate GetDate(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getDate(this.currentRecipient.getRecipient());
		}
		public TTime GetTime(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getTime(this.currentRecipient.getRecipient());
		}
		public TDatetime GetDatetime(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getDatetime(this.currentRecipient.getRecipient());
		}
		public object GetObject(Attr attr)
		{
			ContextAttribute contextAttribute = this.checkReadAccess(attr);
			return contextAttribute.getObject(this.currentRecipient.getRecipient());
		}
		/// <summary>
		/// checkWriteAccess must run first: it makes the working copy, so the value is written to
		/// the copy and the buffered holder stays untouched.
		/// </summary>
		public void UpdateString(Attr attr, string value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateString(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateBoolean(Attr attr, TBoolean value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateBoolean(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateInteger(Attr attr, TInteger value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateInteger(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateDouble(Attr attr, TDouble value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateDouble(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateDate(Attr attr, TDate value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateDate(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateTime(Attr attr, TTime value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateTime(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateDatetime(Attr attr, TDatetime value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateDatetime(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void UpdateObject(Attr attr, object value)
		{
			ContextAttribute contextAttribute = this.checkWriteAccess(attr);
			contextAttribute.updateObject(this.currentRecipient.getRecipient(), this.changedAttrs, value);
		}
		public void Close()
		{
			this._release(true);
		}
		/// <summary>
		/// Casts the attribute to the implementation type after checking that a row is loaded.
		/// </summary>
		private ContextAttribute checkReadAccess(Attr attr)
		{
			if (this.currentRecipient == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
			}
			return (ContextAttribute) attr;
		}
		/// <summary>
		/// On the first write to a row, copies the current holder into a fresh one, carrying over
		/// id and profile name and cloning each non-null value array, and then clears changedAttrs.
		/// </summary>
		private ContextAttribute checkWriteAccess(Attr attr)
		{
			if (this.currentRecipient == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
			}
			if (this.originRecipient == null)
			{
				this.originRecipient = this.currentRecipient;
				this.currentRecipient = new TestRecipientRowSetImpl.TestrecipientHolder(new TestrecipientData());
				this.currentRecipient.getRecipient().id = this.originRecipient.getRecipient().id;
				this.currentRecipient.getTestrecipientData().profileDescr = this.originRecipient.getTestrecipientData().profileDescr;
				Com.Zaltetia.Xpro.Apiservice.TString[] stringData = this.originRecipient.getRecipient().stringData;
				if (stringData != null)
				{
					// Array Clone copies the array itself, so element writes on the working copy
					// don't reach the buffered arrays.
					this.currentRecipient.getRecipient().stringData = (Com.Zaltetia.Xpro.Apiservice.TString[]) stringData.Clone();
				}
				TBoolean[] booleanData = this.originRecipient.getRecipient().booleanData;
				if (booleanData != null)
				{
					this.currentRecipient.getRecipient().booleanData = (TBoolean[]) booleanData.Clone();
				}
				TInteger[] integerData = this.originRecipient.getRecipient().integerData;
				if (integerData != null)
				{
					this.currentRecipient.getRecipient().integerData = (TInteger[]) integerData.Clone();
				}
				TDouble[] doubleData = this.originRecipient.getRecipient().doubleData;
				if (doubleData != null)
				{
					this.currentRecipient.getRecipient().doubleData = (TDouble[]) doubleData.Clone();
				}
				TDatetime[] datetimeData = this.originRecipient.getRecipient().datetimeData;
				if (datetimeData != null)
				{
					this.currentRecipient.getRecipient().datetimeData = (TDatetime[]) datetimeData.Clone();
				}
				TDate[] dateData = this.originRecipient.getRecipient().dateData;
				if (dateData != null)
				{
					this.currentRecipient.getRecipient().dateData = (TDate[]) dateData.Clone();
				}
				TTime[] timeData = this.originRecipient.getRecipient().timeData;
				if (timeData != null)
				{
					this.currentRecipient.getRecipient().timeData = (TTime[]) timeData.Clone();
				}
				this.fill(this.changedAttrs, false);
			}
			return (ContextAttribute) attr;
		}
		/// <summary>
		/// Resets both holders, reads the row from the buffer, and on a miss fetches from the
		/// server and reads the buffer again.
		/// </summary>
		protected void fetchRecipient()
		{
			this.originRecipient = null;
			this.currentRecipient = null;
			try
			{
				this.currentRecipient = (TestrecipientHolder) this.buffer.getObject(this.currentUpdateRow);
			}
			catch (System.IndexOutOfRangeException ex)
			{
				try
				{
					// Moving forward (or staying on the same row) fetches with a count of 1,
					// stored starting at the current row.
					if (this.currentUpdateRow >= this.lastAccessedIndex)
					{
						this.buffer.setBuffer(this.currentUpdateRow, this.convert(this.service.fetchRecipients(this._sessionId(), this._refId(), this.currentUpdateRow, 1)));
					}
					else
					{
						// Moving backward fetches with -1; the block is placed so that its last
						// element sits on the current row, so 4 records for row 10 fill slots 7 to
						// 10.
						TestrecipientData[] array = this.service.fetchRecipients(this._sessionId(), this._refId(), this.currentUpdateRow, -1);
						this.buffer.setBuffer(this.currentUpdateRow - array.Length + 1, this.convert(array));
					}
					this.lastAccessedIndex = this.currentUpdateRow;
				}
				catch (System.Web.Services.Protocols.SoapException ex2)
				{
					this._notify(ex2);
				}
				try
				{
					// If the fetch didn't cover the row, the second miss is raised as an
					// APIException that wraps the first miss.
					this.currentRecipient = (TestrecipientHolder) this.buffer.getObject(this.currentUpdateRow);
				}
				catch (System.IndexOutOfRangeException)
				{
					throw new Com.Zaltetia.Xpro.Api.APIException("implementation error in RecipientResultSetImpl", ex);
				}
			}
		}
		public string GetName()
		{
			if (this.currentRecipient == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
			}
			return this.currentRecipient.getTestrecipientData().profileDescr;
		}
		/// <summary>
		/// Name changes go into the working copy's TestrecipientData and are sent as profileDescr
		/// on commit.
		/// </summary>
		public void UpdateName(string name)
		{
			if (this.currentRecipient == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("recipient deleted");
			}
			if (name == null)
			{
				throw new System.ArgumentException("name can not null");
			}
			// The name is set on the same working copy that attribute writes use, so the buffered
			// holder is untouched until commit.
			this.checkWriteAccess(null);
			this.currentRecipient.getTestrecipientData().profileDescr = name;
		}
		/// <summary>
		/// Puts the cursor on position rowCount with a new record from the recipient context; it is
		/// appended on commit or dropped by RollbackRowUpdate.
		/// </summary>
		public void MoveToInsertRow()
		{
			this.insertMode = true;
			this.currentUpdateRow = this.rowCount;
			this.originRecipient = null;
			this.currentRecipient = new TestRecipientRowSetImpl.TestrecipientHolder(((Com.Zaltetia.Xpro.ApiImpl.Recipient.RecipientContextImpl) this.recipientContext).createNewRecipientData());
			this.fill(this.changedAttrs, false);
		}
		private void fill(bool[] ba, bool b)
		{
			for (int i = 0; i < ba.Length; i++)
			{
				ba[i] = b;
			}
		}
		/// <summary>
		/// Pairs the service record with a generic RecipientData view that the context attributes
		/// read and write.
		/// </summary>
		protected class TestrecipientHolder
		{
			private TestrecipientData recipientData;
			private Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientData oRecipientData;
			/// <summary>
			/// The view takes the record's value arrays by reference, so both objects share the
			/// same arrays.
			/// </summary>
			public TestrecipientHolder(TestrecipientData recipientData)
			{
				this.recipientData = recipientData;
				this.createORecipientData();
			}
			/// <summary>
			/// Used for insert rows: the generic record is taken as given, next to an empty
			/// test-recipient record.
			/// </summary>
			public TestrecipientHolder(Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientData createNewRecipientData)
			{
				this.recipientData = new TestrecipientData();
				this.oRecipientData = createNewRecipientData;
			}
			private void createORecipientData()
			{
				this.oRecipientData = new Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientData();
				this.oRecipientData.booleanData = this.recipientData.booleanData;
				this.oRecipientData.dateData = this.recipientData.dateData;
				this.oRecipientData.datetimeData = this.recipientData.datetimeData;
				this.oRecipientData.doubleData = this.recipientData.doubleData;
				this.oRecipientData.integerData = this.recipientData.integerData;
				this.oRecipientData.stringData = this.recipientData.stringData;
				this.oRecipientData.timeData = this.recipientData.timeData;
				this.oRecipientData.id = this.recipientData.id;
			}
			public Com.Zaltetia.Xpro.Apiservice.Recipient.RecipientData getRecipient()
			{
				return this.oRecipientData;
			}
			public TestrecipientData getTestrecipientData()
			{
				return this.recipientData;
			}
		}
	}
}
