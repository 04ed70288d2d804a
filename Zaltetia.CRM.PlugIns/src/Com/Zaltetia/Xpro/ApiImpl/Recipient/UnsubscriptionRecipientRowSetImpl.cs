using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Apiservice.Unsubscriber;


namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
	/// <summary>
	/// Cursor over the server-side row set of unsubscribed recipients. Rows are cached in an
	/// IndexedBuffer and fetched one at a time on a miss. Changes are made on a copy of the current
	/// row and kept apart from its original.
	/// </summary>
	internal class UnsubscriptionRecipientRowSetImpl : RemoteObject, UnsubscriptionRecipientRowSet
	{
		
		protected UnsubscriberServiceSoap service;
		protected RecipientContextImpl recipientContext;

		protected int rowCount;
		
		protected RecipientData currentRecipient = null;
		protected RecipientData originRecipient = null; // origin of changed current recipient (for conflict detection)

		/// <summary>
		/// -1 means before the first row and rowCount means after the last. In both,
		/// currentRecipient is null.
		/// </summary>
		protected int currentUpdateRow = -1; // position of cursor

		protected bool[] changedAttrs;

		private ListContext listContext;
		
		//
		// bei grossen Empfaengerlisten wird ein Schwung Empfaenger auf einmal nachgeladen
		// voruebergehend: falls updateRow an die Grenzen der eben geholten Empfaenger kommt
		// wird immer einer zugleich geholt. erst nachdem updateRow hin und her ging, wird wieder
		// ein schwung auf einmal geholt.
		//
		protected IndexedBuffer buffer = new IndexedBuffer();
		/// <summary>
		/// Row of the last server fetch. It chooses whether a miss fetches forward or backward.
		/// </summary>
		protected int lastAccessedIndex = -1;
		
		public UnsubscriptionRecipientRowSetImpl(RecipientContextImpl recipientManager, RowSetData rowSet, ListContext list):base(recipientManager._remoteRef(), rowSet.remoteRefId)
		{
			recipientContext = recipientManager;
			service = (UnsubscriberServiceSoap) recipientManager._remoteRef().getService("UnsubscriberService");
			rowCount = rowSet.rowCount;
			listContext = list;

			// One flag per updateable attribute, used to say which values an update sends.
			changedAttrs = new bool[recipientManager.GetUpdateableAttributeCount()];
			
			if (rowSet.data != null && rowSet.data.Length > 0)
				buffer.setBuffer(0, rowSet.data);
			
		}

		/// <summary> moves before the first row
		/// </summary>
		[ComVisible(true)]public void BeforeFirstRow()
		{
			currentUpdateRow = - 1;
			currentRecipient = null;
			originRecipient = null;
		}
		/// <summary> moves after the last row
		/// </summary>
		[ComVisible(true)]public void AfterLastRow()
		{
			currentUpdateRow = rowCount;
			currentRecipient = null;
			originRecipient = null;
		}
		/// <param name="row">absolute row position
		/// </param>
		/// <exception cref="IndexOutOfRangeException">index out of bounds.</exception>
		[ComVisible(true)]public void SetRow(int row)
		{
			
			if (row < 0 || row >= rowCount)
				throw new System.IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
			
			currentUpdateRow = row;
			fetchRecipient();
		}
		/// <returns> absolute cursor position
		/// </returns>
		[ComVisible(true)]public int GetRow()
		{
			return currentUpdateRow;
		}
		
		/// <summary> moves to next row
		/// </summary>
		/// <returns> true if there is a next row
		/// </returns>
		[ComVisible(true)]public bool Next()
		{
			// With rowCount 0 this is true at -1, so Next returns false on an empty set.
			if (currentUpdateRow >= rowCount - 1)
				return false;
			currentUpdateRow++;
            fetchRecipient();
			return true;
		}
		/// <summary> moves to previous row
		/// </summary>
		/// <returns> true if there is a previous row
		/// </returns>
		[ComVisible(true)]public bool Previous()
		{
			// Also false at row 0, so Previous never moves to -1. BeforeFirstRow is needed for
			// that.
			if (currentUpdateRow < 1)
				return false;
			currentUpdateRow--;
            fetchRecipient();
			return true;
		}
		
		/// <returns> the row count of the row set
		/// </returns>
		[ComVisible(true)]public int GetRowCount()
		{
			return rowCount;
		}
		
		/// <summary> inserts or updates the current row</summary>
		[ComVisible(true)]public void CommitRowUpdate()
		{
			
			if (currentRecipient == null)
				throw new DataException("recipient deleted");
			
			RecipientUpdate update = recipientContext.createRecipientUpdate(currentRecipient, changedAttrs);


			try
			{
				RecipientDataHolder result = service.updateRecipient(_sessionId(), _refId(), update);
				
                if (result.updExcDesc != null)
                {
                    UpdExcDesc updexcdesc = result.updExcDesc;
                    switch ((UpdateExcetionType) updexcdesc.type)
                    {
                	    case UpdateExcetionType.ILLEGAL_VALUE:  throw new IllegalValueException(updexcdesc.source, updexcdesc.msg);

                		case UpdateExcetionType.DUPLICATE_KEY:  throw new DuplicateKeyException(updexcdesc.msg); 

                        case UpdateExcetionType.BLACK_LIST:  throw new BlackListException(updexcdesc.msg);

                        case UpdateExcetionType.RECIPIENT_NOT_FOUND:  throw new DataException("recipient deleted");

                    }


                }
				
				currentRecipient = result.value;
				originRecipient = null;

				// An id of 0 marks a row that was never stored. The row count grows and the row is
				// put in the buffer with the array form of setBuffer.
				if (update.id == 0)
				{
					rowCount++;
					buffer.setBuffer(currentUpdateRow, new Object[]{currentRecipient});
				}
				else
					buffer.setBuffer(currentUpdateRow, currentRecipient);
				
				// Reloads the row from the buffer, which also clears originRecipient.
				fetchRecipient();
			}
			catch (SoapException ex)
			{
				
				_notify(ex);
			}
		}
		/// <summary>  delete the current row from the database!!!! </summary>
		[ComVisible(true)]public void DeleteRow()
		{
			DeleteRows(new IndexSelection(currentUpdateRow));
		}
		
		[ComVisible(true)]public void DeleteRows(IndexSelection selection)
		{
			Com.Zaltetia.Xpro.ApiImpl.Util.SelectionUtils.checkIndex(selection, rowCount);
			try
			{
				// The server returns the new row count. Cached rows and the cursor can no longer
				// be relied on, so both are reset.
				rowCount = service.deleteRecipients(_sessionId(), _refId(), Com.Zaltetia.Xpro.ApiImpl.Util.SelectionUtils.convertToArray(selection));
				
				buffer.clear();
				
				BeforeFirstRow();
			}
			catch (SoapException ex)
			{
				
				_notify(ex);
			}
		}
		
		/// <returns> true if recipient is deleted: the recipient could
		/// </returns>
		/// <summary> be removed externally
		/// </summary>
		[ComVisible(true)]public bool IsRowDeleted()
		{
			return currentRecipient == null;
		}

		[ComVisible(true)]public bool SetResubscribe(TDatetime subscriptionDate)
		{
			try
			{
				return service.setAttributeValue1(_sessionId(), _refId(), subscriptionDate);
			}
			catch (SoapException ex)
			{
				
				_notify(ex);
				return false;
			}
			finally
			{
				// Runs even after a failure, because the server may have changed rows while the
				// call was failing.
				buffer.clear();
			}
		}

		[ComVisible(true)]public bool SetResubscribe(TDatetime subscriptionDate, IndexSelection selection)
		{
			try
			{
				return service.setAttributeValue2(_sessionId(), _refId(), subscriptionDate, Com.Zaltetia.Xpro.ApiImpl.Util.SelectionUtils.convertToArray(selection));
			}
			catch (SoapException ex)
			{
				
				_notify(ex);
				return false;
			}
			finally
			{
				buffer.clear();
			}
		}

        
		
		/// <returns> the internal recipient id or 0 if the recipient is inserted but not already committed 
		/// </returns>
		[ComVisible(true)]public int GetId()
		{
			// Throws NullReferenceException when no row is current, unlike the getters, which
			// throw DataException.
			return currentRecipient.id;
		}
		
		/// <summary>Read attribute by column</summary>
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public String GetString(Attr attr)
		{
			return checkReadAccess(attr).getString(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TBoolean GetBoolean(Attr attr)
		{
			return checkReadAccess(attr).getBoolean(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TInteger GetInteger(Attr attr)
		{
			return checkReadAccess(attr).getInteger(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TDouble GetDouble(Attr attr)
		{
			return checkReadAccess(attr).getDouble(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TDate GetDate(Attr attr)
		{
			return checkReadAccess(attr).getDate(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TTime GetTime(Attr attr)
		{
			return checkReadAccess(attr).getTime(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public TDatetime GetDatetime(Attr attr)
		{
			return checkReadAccess(attr).getDatetime(currentRecipient);
		}
		
		/// <param name="attr">
		/// </param>
		/// <returns> value
		/// </returns>
		/// <exception cref="APIException"> illegal arguments
		/// </exception>
		[ComVisible(true)]public System.Object GetObject(Attr attr)
		{
			return checkReadAccess(attr).getObject(currentRecipient);
		}
		
		/// <summary> closes the cursor and frees resources
		/// </summary>
		[ComVisible(true)]public void Close()
		{
			_release(true);
		}
		
		
		// pruefen ob aktuelle recipient geloescht wurde
		private ContextAttribute checkReadAccess(Attr attr)
		{
			
			if (currentRecipient == null)
				throw new DataException("recipient deleted");
			
			// The cast throws InvalidCastException for an Attr that is not a ContextAttribute.
			// Attributes from another context are rejected.
			ContextAttribute cattr = (ContextAttribute) attr;
			if (cattr.GetContext() == recipientContext)
				return cattr;
			else
				throw new APIException("wrong context");
		}
		
		// pruefen ob aktuelle recipient geloescht wurde
		private ContextAttribute checkWriteAccess(Attr attr)
		{
			
			if (currentRecipient == null)
				throw new DataException("recipient deleted");
			
			// On the first write to a row, the fetched data is kept as originRecipient and edits
			// go to a copy. The change flags are reset only here, so they build up until the
			// cursor moves.
			if (originRecipient == null)
			{
				// backup of original version (for optimistic concurrency)
				originRecipient = currentRecipient;
				currentRecipient = new RecipientData();
				currentRecipient.id = originRecipient.id;
				
				// X changes to insert or update row
				Apiservice.TString[] temp = originRecipient.stringData;
				if (temp != null)
				{
					// Clone is shallow. The arrays are new, but their elements are the same
					// objects as in the original.
					currentRecipient.stringData = (Apiservice.TString[]) temp.Clone();
				}
				TBoolean[] temp2 = originRecipient.booleanData;
				if (temp2 != null)
				{
					currentRecipient.booleanData = (TBoolean[]) temp2.Clone();
				}
				TInteger[] temp3 = originRecipient.integerData;
				if (temp3 != null)
				{
					currentRecipient.integerData = (TInteger[]) temp3.Clone();
				}
				TDouble[] temp4 = originRecipient.doubleData;
				if (temp4 != null)
				{
					currentRecipient.doubleData = (TDouble[]) temp4.Clone();
				}
				TDatetime[] temp5 = originRecipient.datetimeData;
				if (temp5 != null)
				{
					currentRecipient.datetimeData = (TDatetime[]) temp5.Clone();
				}
				TDate[] temp6 = originRecipient.dateData;
				if (temp6 != null)
				{
					currentRecipient.dateData = (TDate[]) temp6.Clone();
				}
				TTime[] temp7 = originRecipient.timeData;
				if (temp7 != null)
				{
					currentRecipient.timeData = (TTime[]) temp7.Clone();
				}
					
				// X remember changes
				fill(changedAttrs, false);
			}
			
			ContextAttribute cattr = (ContextAttribute) attr;
			if (cattr.GetContext() == recipientContext)
				return cattr;
			else
				throw new APIException("wrong context");
		}

		protected void fetchRecipient()
		{
            // Clears the current row first, so if the fetch fails with a SoapException the row
            // reads as deleted.
            originRecipient = null;
            currentRecipient = null;
			try
			{
				// On a buffer hit nothing is sent to the server.
				currentRecipient = (RecipientData) buffer.getObject(currentUpdateRow);
				return ;
			}
			catch (IndexOutOfRangeException)
			{
			}
			try
			{
				// A forward fetch starts at the current row. A backward fetch returns rows ending
				// at the current row, so they are stored from currentUpdateRow - Length + 1. For
				// example, 5 rows at row 20 go into rows 16 to 20.
				if (currentUpdateRow >= lastAccessedIndex)
					// getNext
					buffer.setBuffer(currentUpdateRow, service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, 1));
				else
				{
					// getPrevious
					Object[] foo = service.fetchRecipients(_sessionId(), _refId(), currentUpdateRow, -1);
					buffer.setBuffer(currentUpdateRow - foo.Length + 1, foo);
				}
				lastAccessedIndex = currentUpdateRow;
			}
			catch (SoapException ex)
			{
				
				_notify(ex);
			}
			try
			{
				currentRecipient = (RecipientData) buffer.getObject(currentUpdateRow);
			}
			catch (System.IndexOutOfRangeException ex)
			{
				// A successful fetch must have filled the requested row. This is reached only if
				// it did not, or if the fetch failed and was only notified.
				throw new APIException("implementation error in RecipientResultSetImpl", ex);
			}
		}

		[ComVisible(true)]public void Resubscribe(TDatetime subscriptionDate)
		{
			try
			{
				Attr attr = recipientContext.GetMetaData().GetSubscriptionAttribute(listContext);
				// With a null date, the current subscription value is written back unchanged. The
				// row is still marked for update.
				updateDatetime(attr, subscriptionDate == null ? GetDatetime(attr) : subscriptionDate);
			}
			catch (Com.Zaltetia.Xpro.Api.Recipient.AttributeNotFoundException)
			{
				throw new DataException("list deleted?!");
			}
		}

		private void updateDatetime(Attr attr, TDatetime value)
		{
			((ContextAttribute)checkWriteAccess(attr)).updateDatetime(currentRecipient, changedAttrs,  value);
		}

		private void fill(bool[] ba, bool b)
		{
			for (int i = 0; i < ba.Length; i++)
				ba[i] = b;
		}
	}
}
