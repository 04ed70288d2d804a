/*
 * Acts as a cursor over a recipient row set held on the server under a remote reference. Rows are
 * loaded on demand through RecipientService into an IndexedBuffer keyed by row index. Edits go to
 * a private copy of the current row with one changed flag per attribute. CommitRowUpdate sends
 * them, and RollbackRowUpdate drops them by reloading the row from the buffer. The usual order is
 * to position with SetRow, Next, Previous or MoveToInsertRow, call the Update methods, then
 * commit. Bulk SetAttributeValue and DeleteRows act on the server directly and empty the buffer.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    internal class RecipientRowSetImpl:RemoteObject, RecipientRowSet
	{
		protected readonly RecipientServiceSoap service;
		protected readonly RecipientContextImpl recipientContext;
		protected int rowCount;
		/// <summary>
		/// -1 means before the first row; rowCount means after the last row or on the insert row.
		/// </summary>
		protected int currentUpdateRow = -1;
		protected bool insertMode;
		protected RecipientData currentRecipient;
		/// <summary>
		/// Non-null only while currentRecipient is an edited copy; it then holds the buffered
		/// original.
		/// </summary>
		protected RecipientData originRecipient;
		/// <summary>
		/// Indexed by ContextAttribute.arrayIndex. The flags are cleared when the first edit of a
		/// row makes its copy, not on commit or rollback.
		/// </summary>
		protected readonly bool[] changedAttrs;
		protected readonly IndexedBuffer buffer = new IndexedBuffer();
		/// <summary>
		/// Row index of the last server fetch; fetchRecipient compares against it to choose the
		/// fetch direction.
		/// </summary>
		protected int lastAccessedIndex = -1;

		public RecipientRowSetImpl(RecipientContextImpl recipientManager, RowSetData rowSet):
			base(recipientManager._remoteRef(), rowSet.remoteRefId)
		{
			recipientContext = recipientManager;
			service =
				(RecipientServiceSoap)recipientManager._remoteRef().getService("RecipientService");
			rowCount = rowSet.rowCount;
			changedAttrs = new bool[recipientManager.GetUpdateableAttributeCount()];
			// Rows delivered with the row set are buffered from index 0, so the first rows need no
			// extra fetch.
			if (rowSet.data != null && rowSet.data.Length > 0)
			{
				buffer.setBuffer(0, (object[])rowSet.data);
			}
		}
		[ComVisible(true)]
		public void BeforeFirstRow()
		{
			currentUpdateRow = -1;
			currentRecipient = null;
			originRecipient = null;
		}
		[ComVisible(true)]
		public void AfterLastRow()
		{
			currentUpdateRow = rowCount;
			currentRecipient = null;
			originRecipient = null;
		}
		[ComVisible(true)]
		public void SetRow(int row)
		{
			if(row < 0 || row >= rowCount)
			{
				throw new IndexOutOfRangeException("Index: "+row +", Size: " + rowCount);
			}
			currentUpdateRow = row;
			fetchRecipient();
		}
		[ComVisible(true)]
		public int GetRow()
		{
			return currentUpdateRow;
		}
		[ComVisible(true)]
		public bool Next()
		{
			// Insert mode blocks moving. Example: with rowCount 3, row 2 returns false, and from
			// -1 the cursor moves to row 0.
			if(insertMode || currentUpdateRow >= rowCount - 1)
			{
				return false;
			}
			currentUpdateRow++;
			fetchRecipient();
			return true;
		}
		[ComVisible(true)]
		public bool Previous()
		{
			// Returns false at row 0 and before the first row; the cursor never steps back onto
			// -1.
			if(insertMode || currentUpdateRow < 1)
			{
				return false;
			}
			currentUpdateRow--;
			fetchRecipient();
			return true;
		}
		[ComVisible(true)]
		public int GetRowCount()
		{
			return rowCount;
		}
		[ComVisible(true)]
		public void CommitRowUpdate()
		{
			// A null current row covers a deleted row and also the positions before the first and
			// after the last row.
			if(currentRecipient == null)
			{
				throw new DataException("recipient deleted");
			}

			RecipientUpdate upd = recipientContext.createRecipientUpdate(currentRecipient, changedAttrs);

			try
			{
				RecipientDataHolder holder = service.updateRecipient(_sessionId(), _refId(), upd);
				// Server-side rejections arrive as a descriptor and become typed exceptions; a
				// type not listed falls through and the returned row is used.
				if(holder.updExcDesc != null)
				{
					UpdExcDesc updExcDesc = holder.updExcDesc;
					switch((UpdateExcetionType)(updExcDesc.type))
					{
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
				currentRecipient = holder.value;
				originRecipient = null;
				// An id of 0 marks a row from MoveToInsertRow. Its currentUpdateRow equals the old
				// rowCount, so after the increment it is the new last index.
				if(upd.id == 0)
				{
					//new recipient inserted.
					rowCount++;
					buffer.setBuffer(currentUpdateRow, new RecipientData[]{currentRecipient});
				}
				else
				{
					buffer.setBuffer(currentUpdateRow, currentRecipient);
				}
				// This ends insert mode and reloads the just-buffered row, leaving
				// currentRecipient as the buffer's object and originRecipient null.
				RollbackRowUpdate();
			}
			catch(SoapException e)
			{
				_notify(e);
			}
		}
		[ComVisible(true)]
		public void RollbackRowUpdate()
		{
			// After an uncommitted insert, currentUpdateRow still equals rowCount, so there is no
			// row to reload. Example: with rowCount 5, insert row 5 gives 5 >= 5, so the current
			// row becomes null.
			if(insertMode)
			{
				insertMode = false;
				if(currentUpdateRow < 0 || currentUpdateRow >= rowCount)
				{
					currentRecipient = null;
					originRecipient = null;
				}
				else
				{
					fetchRecipient();
				}
			}
			else
			{
				fetchRecipient();
			}
		}
		[ComVisible(true)]
		public void DeleteRow()
		{
			DeleteRows(new IndexSelection(currentUpdateRow));
		}
		[ComVisible(true)]
		public void DeleteRows(IndexSelection selection)
		{
			SelectionUtils.checkIndex(selection, rowCount);
			try
			{
				// The server returns the new count. Row indexes shift after deleting, so the
				// buffer is emptied and the cursor goes back before the first row.
				rowCount = service.deleteRecipients(_sessionId(), _refId(), SelectionUtils.convertToArray(selection));
				buffer.clear();
				BeforeFirstRow();
			}
			catch(SoapException e)
			{
				_notify(e);
			}
		}
		[ComVisible(true)]
		public void MoveToInsertRow()
		{
			insertMode = true;
			// The insert row sits one past the last row, with fresh data from the context; edits
			// still go through the copy made in checkWriteAccess.
			currentUpdateRow = rowCount;
			originRecipient = null;
			currentRecipient = recipientContext.createNewRecipientData();
			fill(changedAttrs, false);
		}
		private void fill(bool[] ba, bool b)
		{
			for(int i=0; i < ba.Length; i++)
			{
				ba[i] = b;
			}
		}
		[ComVisible(true)]
		public bool IsRowDeleted()
		{
			// Also true before the first row, after the last row and after rolling back an
			// uncommitted insert.
			return currentRecipient == null;
		}
		[ComVisible(true)]
		public bool SetAttributeValue(Attr attr, Object newValue)
		{
			try
			{
				// The value is set on the server for every row of the set. Emptying the buffer in
				// finally makes later fetches reload, but the current row object is not refreshed
				// until the cursor fetches again.
				return service.setAttributeValue1(_sessionId(), _refId(),
												  ((ContextAttribute)attr).createAttrUpdate(newValue));
			}
			catch(SoapException e)
			{
				_notify(e);
				return false;
			}
			finally
			{
				buffer.clear();
			}
		}
		[ComVisible(true)]
		public bool SetAttributeValue(Attr attr, Object newValue, IndexSelection selection)
		{
			try
			{
				// Like the overload above but limited to the selected row indexes.
				return service.setAttributeValue2(_sessionId(), _refId(),
												  ((ContextAttribute)attr).createAttrUpdate(newValue),
												  SelectionUtils.convertToArray(selection));
			}
			catch(SoapException e)
			{
				_notify(e);
				return false;
			}
			finally
			{
				buffer.clear();
			}
		}
		[ComVisible(true)]
		public int GetId()
		{
			// With no current row this throws NullReferenceException rather than DataException.
			return currentRecipient.id;
		}
		[ComVisible(true)]
		public string GetString(Attr attr)
		{
			return checkReadAccess(attr).getString(currentRecipient);
		}
		[ComVisible(true)]
		public TBoolean GetBoolean(Attr attr)
		{
			return checkReadAccess(attr).getBoolean(currentRecipient);
		}
		[ComVisible(true)]
		public TInteger GetInteger(Attr attr)
		{
			return checkReadAccess(attr).getInteger(currentRecipient);
		}
		[ComVisible(true)]
		public TDouble GetDouble(Attr attr)
		{
			return checkReadAccess(attr).getDouble(currentRecipient);
		}
		[ComVisible(true)]
		public TDate GetDate(Attr attr)
		{
			return checkReadAccess(attr).getDate(currentRecipient);
		}
		[ComVisible(true)]
		public TTime GetTime(Attr attr)
		{
			return checkReadAccess(attr).getTime(currentRecipient);
		}
		[ComVisible(true)]
		public TDatetime GetDatetime(Attr attr)
		{
			return checkReadAccess(attr).getDatetime(currentRecipient);
		}
		[ComVisible(true)]
		public object GetObject(Attr attr)
		{
			return checkReadAccess(attr).getObject(currentRecipient);
		}
		[ComVisible(true)]
		public void UpdateString(Attr attr, string value)
		{
			checkWriteAccess(attr).updateString(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateBoolean(Attr attr, TBoolean value)
		{
			checkWriteAccess(attr).updateBoolean(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateInteger(Attr attr, TInteger value)
		{
			checkWriteAccess(attr).updateInteger(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateDouble(Attr attr, TDouble value)
		{
			checkWriteAccess(attr).updateDouble(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateDate(Attr attr, TDate value)
		{
			checkWriteAccess(attr).updateDate(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateTime(Attr attr, TTime value)
		{
			checkWriteAccess(attr).updateTime(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateDatetime(Attr attr, TDatetime value)
		{
			checkWriteAccess(attr).updateDatetime(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public void UpdateObject(Attr attr, object value)
		{
			checkWriteAccess(attr).updateObject(currentRecipient, changedAttrs, value);
		}
		[ComVisible(true)]
		public RecipientContext GetContext()
		{
			return recipientContext;
		}
		[ComVisible(true)]
		public RecipientMetaData GetMetaData()
		{
			return recipientContext.GetMetaData();
		}
		[ComVisible(true)]
		public void Close()
		{
			_release(true);
		}
		private ContextAttribute checkReadAccess(Attr attr)
		{
			if(currentRecipient == null)
			{
				throw new DataException("recipient deleted");
			}
			// The cast throws InvalidCastException for an Attr that is not a ContextAttribute. The
			// context is compared by reference, so attributes from another context are rejected.
			ContextAttribute ca = (ContextAttribute)attr;
			if(ca.GetContext() == recipientContext)
			{
				return ca;
			}
			throw new APIException("wrong context");
		}
		private ContextAttribute checkWriteAccess(Attr attr)
		{
			if(currentRecipient == null)
			{
				throw new DataException("recipient deleted");
			}
			// Copy on first write: id and each typed array are cloned with Array.Clone, which is
			// shallow, so array elements are shared. The buffered row keeps its old slots until
			// commit, and rollback can restore it by reloading from the buffer.
			if(originRecipient == null)
			{
				originRecipient = currentRecipient;
				currentRecipient = new RecipientData();
				currentRecipient.id = originRecipient.id;
				if(originRecipient.stringData != null)
				{
					currentRecipient.stringData =
						(TString[])originRecipient.stringData.Clone();
				}
				if(originRecipient.booleanData != null)
				{
					currentRecipient.booleanData =
						(TBoolean[])originRecipient.booleanData.Clone();
				}
				if(originRecipient.integerData != null)
				{
					currentRecipient.integerData =
						(TInteger[])originRecipient.integerData.Clone();
				}
				if(originRecipient.doubleData != null)
				{
					currentRecipient.doubleData =
						(TDouble[])originRecipient.doubleData.Clone();
				}
				if(originRecipient.datetimeData != null)
				{
					currentRecipient.datetimeData =
						(TDatetime[])originRecipient.datetimeData.Clone();
				}
				if(originRecipient.dateData != null)
				{
					currentRecipient.dateData =
						(TDate[])originRecipient.dateData.Clone();
				}
				if(originRecipient.timeData != null)
				{
					currentRecipient.timeData =
						(TTime[])originRecipient.timeData.Clone();
				}
				fill(changedAttrs, false);
			}
			ContextAttribute ca = (ContextAttribute)attr;
			if(ca.GetContext() == recipientContext)
			{
				return ca;
			}
			throw new APIException("wrong context");
		}
		protected void fetchRecipient()
		{
			// Both are cleared first, so a failed load leaves no current row.
			originRecipient = null;
			currentRecipient = null;
			try
			{
				currentRecipient = (RecipientData)buffer.getObject(currentUpdateRow);
			}
			catch(IndexOutOfRangeException)
			{
				try
				{
					// For a forward or same-row move, only the requested row is fetched.
					if(currentUpdateRow >= lastAccessedIndex)
					{
						buffer.setBuffer(currentUpdateRow,
										 service.fetchRecipients(_sessionId(), _refId(),
																 currentUpdateRow, 1));
					}
					else
					{
						RecipientData[] data;
						// A count of -1 fetches a block placed so its last element lands on
						// currentUpdateRow. Example: for row 10 with 4 rows returned, the block is
						// stored at indexes 7 to 10, ready for further Previous calls.
						data = service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, -1);
						buffer.setBuffer(currentUpdateRow - data.Length + 1, data);
					}
					lastAccessedIndex = currentUpdateRow;
				}
				catch(SoapException e)
				{
					_notify(e);
				}
				// A second buffer miss, even after a fetch, becomes an APIException wrapping the
				// index error.
				try
				{
					currentRecipient = (RecipientData)buffer.getObject(currentUpdateRow);
				}
				catch(IndexOutOfRangeException e)
				{
					throw new APIException("implementation error in RecipientResultSetImpl", e);
				}
			}
		}
	}
}
