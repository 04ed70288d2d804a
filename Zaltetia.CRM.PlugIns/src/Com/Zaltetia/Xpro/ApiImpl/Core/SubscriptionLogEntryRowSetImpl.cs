/*
 * Scrolls a server-side result of subscription log entries, caching rows in a local buffer. The
 * constructor stores the row count and first block of rows, and builds one AttrGetter per
 * requested attribute. Next, Previous and SetRow move currentRow and call fetchLogEntry. That
 * method reads the buffer and, on a miss, asks the core service for rows by the remote reference
 * id. Entry accessors throw until a move has loaded a row.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.ApiImpl;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
	
	internal class SubscriptionLogEntryRowSetImpl:RemoteObject, SubscriptionLogEntryRowSet
	{
		private int rowCount;
		private SubscriptionEntryDTO currentEntry;
		private CoreServiceSoap service;
		private RecipientContext recipientContext;
		protected readonly IndexedBuffer buffer = new IndexedBuffer();
		/// <summary>
		/// A value of -1 means before the first row, so the first Next lands on row 0.
		/// </summary>
		private int currentRow = - 1;
		/// <summary>
		/// Row most recently fetched from the service. fetchLogEntry compares against it to tell
		/// forward from backward movement.
		/// </summary>
		protected int lastAccessedIndex = - 1;
		private Hashtable attrGetterMapping = new Hashtable();

		public SubscriptionLogEntryRowSetImpl(SessionContext sc, RecipientContext rc, Attr[] attrs, SubscriptionEntryRowSetData result):base(sc, result.remoteRefId)
		{
			rowCount = result.rowCount;
			service = (CoreServiceSoap) sc.getService("CoreService");
			recipientContext = rc;
			if (attrs != null)
			{
				// typedIndices is read in step with attrs, so entry i gives the slot of attrs[i]
				// in its type array. A duplicate Attr makes Hashtable.Add throw.
				for (int i = 0; i < attrs.Length; i++)
				{
					AttrGetter ag = AttrGetter.create(attrs[i]);
					ag.typedIndex = result.typedIndices[i];
					attrGetterMapping.Add(attrs[i], ag);
				}
			}
			if (result.data != null && result.data.Length > 0)
			{
				buffer.setBuffer(0, result.data);
			}
		}

		[ComVisible(true)]
		public TBoolean GetBoolean(Attr attr)
		{
			return checkReadAccess(attr).getBoolean(currentEntry);
		}

		[ComVisible(true)]
		public int GetListId()
		{
			checkExists();
			return currentEntry.listId;
		}

		[ComVisible(true)]
		public int GetRecipientId()
		{
			checkExists();
			return currentEntry.recipientId;
		}

		[ComVisible(true)]
		public string GetLogMessage()
		{
			checkExists();
			return currentEntry.logMsg;
		}

		[ComVisible(true)]
		public TDatetime GetDatetime()
		{
			checkExists();
			return currentEntry.logDate;
		}

		[ComVisible(true)]
		public int GetType()
		{
			checkExists();
			return currentEntry.type;
		}

		[ComVisible(true)]
		public string GetEmailAddress()
		{
			checkExists();
			return currentEntry.email;
		}

		[ComVisible(true)]
		public TDate GetDate(Attr attr)
		{
			return checkReadAccess(attr).getDate(currentEntry);
		}

		[ComVisible(true)]
		public TDatetime GetDatetime(Attr attr)
		{
			return checkReadAccess(attr).getDateTime(currentEntry);
		}

		[ComVisible(true)]
		public TDouble GetDouble(Attr attr)
		{
			return checkReadAccess(attr).getDouble(currentEntry);
		}

		[ComVisible(true)]
		public TInteger GetInteger(Attr attr)
		{
			return checkReadAccess(attr).getInteger(currentEntry);
		}

		[ComVisible(true)]
		public RecipientState GetRecipientState()
		{
			checkExists();
			return (RecipientState) currentEntry.recipientState;
		}

		[ComVisible(true)]
		public string GetString(Attr attr)
		{
			return checkReadAccess(attr).getString(currentEntry);
		}

		[ComVisible(true)]
		public TTime GetTime(Attr attr)
		{
			return checkReadAccess(attr).getTime(currentEntry);
		}

		[ComVisible(true)]
		public System.Object GetObject(Attr attr)
		{
			return checkReadAccess(attr).getObject(currentEntry);
		}

		[ComVisible(true)]
		public int GetRow()
		{
			return currentRow;
		}

		[ComVisible(true)]
		public int GetRowCount()
		{
			return rowCount;
		}

		[ComVisible(true)]
		public bool Next()
		{
			// check if at end
			if (currentRow >= rowCount - 1)
			{
				// With rowCount 3, row 2 is the last, so Next from row 2 returns false and leaves
				// the cursor there. With rowCount 0, Next from -1 also returns false.
				return false;
			}
			currentRow++; // move cursor forward
			fetchLogEntry();
			return true;
		}

		[ComVisible(true)]
		public bool Previous()
		{
			// From row 0 or from -1, Previous returns false without moving, so it never reaches
			// before-first.
			if (currentRow < 1)
			{
				return false;
			}
			// move cursor back
			currentRow--;
			fetchLogEntry();
			return true;
		}

		[ComVisible(true)]
		public void SetRow(int row)
		{
			// Valid rows run from 0 to rowCount - 1. Out-of-range values throw before the cursor
			// moves.
			if (row < 0 || row >= rowCount)
			{
				throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
			}
			currentRow = row;
			fetchLogEntry();
		}

		[ComVisible(true)]
		public void Close()
		{
			_release( /*unbind*/ true);
		}

		private void  fetchLogEntry()
		{
			currentEntry = null;
			try
			{
				currentEntry = (SubscriptionEntryDTO) buffer.getObject(currentRow);
			}
			catch (System.IndexOutOfRangeException)
			{
				try
				{
					// Forward or repeated access loads just the single row at currentRow.
					if (currentRow >= lastAccessedIndex)
					{
						buffer.setBuffer(currentRow, service.fetchSubscriptionLog(_createCxt(), _refId(), currentRow, 1));
					}
					else
					{
						// prefetch 
						System.Object[] arr = service.fetchSubscriptionLog(_createCxt(), _refId(), currentRow, - 1);
						// Backward access fetches a block whose last element is placed at
						// currentRow. With currentRow 10 and 5 rows returned, they are cached as
						// rows 6 to 10.
						buffer.setBuffer(currentRow - arr.Length + 1, arr);
					}
					lastAccessedIndex = currentRow;
				}
				catch (System.Web.Services.Protocols.SoapException se)
				{
					// Service faults go to _notify. The buffer is then read again, and if the row
					// is still absent an APIException is raised.
					_notify(se);
				}
				try
				{
					currentEntry = (SubscriptionEntryDTO) buffer.getObject(currentRow);
				}
				catch (System.IndexOutOfRangeException e1)
				{
					throw new APIException("implementation error in ClickDataRowSetImpl", e1);
				}
			}
		}

		private AttrGetter checkReadAccess(Attr attr)
		{
			if (currentEntry == null)
			{
				throw new DataException("click deleted");
			}
			// The attribute must belong to the same recipient context object given to the
			// constructor, compared by reference. An Attr that is not a ContextAttribute throws
			// InvalidCastException.
			if (((ContextAttribute) attr).GetContext() == recipientContext)
			{
				AttrGetter agt = (AttrGetter) attrGetterMapping[attr];
				if (agt == null)
				{
					throw new APIException("attribute not in fetch profile");
				}
				return agt;
			}
			throw new APIException("wrong context");
		}

		private void  checkExists()
		{
			if (currentEntry == null)
			{
				throw new DataException("click deleted");
			}
		}

		[ComVisible(true)]
		public void AfterLastRow()
		{
			// Placing the cursor at rowCount makes Next return false and Previous move to the last
			// row.
			currentRow = rowCount;
			currentEntry = null;
		}

		[ComVisible(true)]
		public void BeforeFirstRow()
		{
			currentRow = - 1;
			currentEntry = null;
		}
	}
}
