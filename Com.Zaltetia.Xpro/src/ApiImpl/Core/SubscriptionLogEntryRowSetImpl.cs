/*
 * A scrollable cursor over subscription log entries held on the server, filling a local
 * IndexedBuffer on demand. The constructor stores the row count, any rows delivered with the
 * initial result, and one AttrGetter per requested attribute. Next, Previous and SetRow move
 * currentRow and call fetchLogEntry, which loads currentEntry from the buffer or fetches more rows
 * from the server. The plain field accessors go through checkExists and the attribute accessors
 * through checkReadAccess, so reading needs a loaded current row.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
	internal class SubscriptionLogEntryRowSetImpl : RemoteObject, SubscriptionLogEntryRowSet
	{
		/* fetch buffers */
		protected readonly IndexedBuffer buffer = new IndexedBuffer();
		private int rowCount;
		/// <summary>
		/// -1 means before the first row, and rowCount means after the last.
		/// </summary>
		private int currentRow = - 1;
		/// <summary>
		/// Row most recently fetched from the server, compared with currentRow to tell forward from
		/// backward movement.
		/// </summary>
		protected int lastAccessedIndex = - 1;
        private Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO currentEntry;
		/// <summary>
		/// Keyed by the Attr instances passed to the constructor, so lookups depend on Attr
		/// equality and hashing.
		/// </summary>
		private System.Collections.Hashtable attrGetterMapping = new System.Collections.Hashtable();
		private CoreServiceSoap service;
		private Com.Zaltetia.Xpro.Api.Recipient.RecipientContext recipientContext;
		
		public SubscriptionLogEntryRowSetImpl(SessionContext sc, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs,SubscriptionEntryRowSetData result):base(sc, result.remoteRefId)
		{
			this.rowCount = result.rowCount;
			this.service = ((CoreServiceSoap) sc.getService("CoreService"));
			this.recipientContext = rc;
			
			if (attrs != null)
			{
				for (int i = 0; i < attrs.Length; i++)
				{
					AttrGetter get = AttrGetter.create(attrs[i]);
					// typedIndices is read in step with attrs, so element i gives the position of
					// attrs[i] inside its type's array in every entry.
					get.typedIndex = result.typedIndices[i];
					attrGetterMapping.Add(attrs[i], get);
				}
			}
			if (result.data != null && result.data.Length > 0)
			{
				// Rows delivered with the initial result are stored as starting at row 0.
				buffer.setBuffer(0, result.data);
			}
		}
		
		public  Com.Zaltetia.Xpro.Api.TBoolean GetBoolean(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getBoolean(currentEntry);
		}
		
		
		public  int GetListId()
		{
			checkExists();
			return currentEntry.listId;
		}
		
		/// <seealso cref="Com.Zaltetia.Xpro.Api.Recipient.Recipient.GetID">
		/// </seealso>
		public  int GetRecipientId()
		{
			checkExists();
			return currentEntry.recipientId;
		}
		
		public  System.String GetLogMessage()
		{
			checkExists();
			return currentEntry.logMsg;
		}
		
		public  Com.Zaltetia.Xpro.Api.TDatetime GetDatetime()
		{
			checkExists();
			return currentEntry.logDate;
		}

        public int GetType()
        {
            checkExists();
            return currentEntry.type;
        }
		
		public  System.String GetEmailAddress()
		{
			checkExists();
            return currentEntry.email;
		}
		
		public  Com.Zaltetia.Xpro.Api.TDate GetDate(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getDate(currentEntry);
		}
		
		public  Com.Zaltetia.Xpro.Api.TDatetime GetDatetime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getDateTime(currentEntry);
		}
		
		public  Com.Zaltetia.Xpro.Api.TDouble GetDouble(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getDouble(currentEntry);
		}
		
		public  Com.Zaltetia.Xpro.Api.TInteger GetInteger(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getInteger(currentEntry);
		}
		
		public  Com.Zaltetia.Xpro.Api.RecipientState GetRecipientState()
		{
			checkExists();
            return (Com.Zaltetia.Xpro.Api.RecipientState)currentEntry.recipientState;
		}
		
		public  System.String GetString(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getString(currentEntry);
		}
		
		public  Com.Zaltetia.Xpro.Api.TTime GetTime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getTime(currentEntry);
		}
		
		public  System.Object GetObject(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			return checkReadAccess(attr).getObject(currentEntry);
		}
		
		
		public  int GetRow()
		{
			return currentRow;
		}
		
		
		public  int GetRowCount()
		{
			return rowCount;
		}
		
		public  bool Next()
		{
			// With rowCount 0 this returns false at once from -1. It also returns false from row
			// rowCount-1 or after AfterLastRow, leaving currentRow unchanged.
			if (currentRow >= rowCount - 1)
			{
				return false;
			}
			this.currentRow++;
			fetchLogEntry();
			return true;
		}
		
		public  bool Previous()
		{
			// Returns false at row 0 or before the first row. After AfterLastRow currentRow is
			// rowCount, so Previous moves to the last row.
			if (currentRow < 1)
			{
				return false;
			}
			this.currentRow--;
			fetchLogEntry();
			return true;
		}
		
		public  void  SetRow(int row)
		{
			if (row < 0 || row >= rowCount)
			{
				throw new System.IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
			}
			this.currentRow = row;
			fetchLogEntry();
		}
		
		public  void  Close()
		{
			_release(true);
		}
		
		
		private void  fetchLogEntry()
		{
			// Cleared first so that if loading ends in an exception, the accessors find no entry
			// and throw rather than return the previous row.
			currentEntry = null;
			try
			{
                currentEntry = (Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO)buffer.getObject(currentRow);
			}
			catch (System.IndexOutOfRangeException)
			{
				// fetch more from server
				try
				{
					// Moving forward stores the fetched rows starting at currentRow. Moving
					// backward stores them ending at currentRow: for currentRow 50 and 20 returned
					// rows, they occupy 31 through 50.
					if (currentRow >= lastAccessedIndex)
					{
						buffer.setBuffer(currentRow, service.fetchSubscriptionLog(_createCxt(),_refId(), currentRow, 1));
					}
					else
					{
						object[] tmp = service.fetchSubscriptionLog(_createCxt(),_refId(), currentRow, - 1);
						buffer.setBuffer(currentRow - tmp.Length + 1, tmp);
					}
					lastAccessedIndex = currentRow;
				}
				catch (SoapException x)
				{
					// A SOAP failure goes to _notify; if that returns, the second buffer read
					// below turns a still-missing row into APIException.
					_notify(x);
				}
				try
				{
                    currentEntry = (Com.Zaltetia.Xpro.Apiservice.Core.SubscriptionEntryDTO)buffer.getObject(currentRow);
				}
				catch (System.IndexOutOfRangeException x)
				{
					throw new Com.Zaltetia.Xpro.Api.APIException("implementation error in ClickDataRowSetImpl", x);
				}
			}
		}
		
		private AttrGetter checkReadAccess(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
		{
			if (currentEntry == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("click deleted");
			}

            ContextAttribute ca = ((ContextAttribute)attr);
            // in case recipientContext is null, both have to be null. Checks if attr has no context or
            // context of this RecipientRowSet (which is caller of this method).
            // Implementation of Recipient.equals() should be enough for this, but for some odd
            // reason IIS returns wrong ContextAttribute instances causing this method to fail.
            if (ca.GetContext() == recipientContext)
            {
                AttrGetter get = (AttrGetter)attrGetterMapping[attr];
                // Hashtable's indexer gives null for a missing key, which is the case for any
                // attribute not given to the constructor.
                if (get == null)
                {
                    throw new APIException("attribute not in fetch profile");
                }
                return get;
            }
            throw new APIException("wrong context");		}

		private void  checkExists()
		{
			if (currentEntry == null)
			{
				throw new Com.Zaltetia.Xpro.Api.DataException("click deleted");
			}
		}


        public void AfterLastRow()
        {
            // Leaves the cursor past the last row, so Next returns false and Previous goes to the
            // last row.
            currentRow = rowCount;
            currentEntry = null;
        }

        public void BeforeFirstRow()
        {
            currentRow = -1;
            currentEntry = null;
        }
    }
}
