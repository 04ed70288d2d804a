/*
 * Exposes a server-side set of click rows as a scrollable cursor. The constructor builds one
 * AttrGetter per requested attribute and seeds a local IndexedBuffer with the rows that came with
 * the query result. Next, Previous and SetRow move currentRow and call fetchClick, which reads
 * from the buffer and on a miss pulls rows from the DataAccessService using this object's remote
 * reference. The attribute readers check that a click is loaded and that the attribute belongs to
 * the same RecipientContext before delegating to its getter, while the fixed-column readers need
 * only a loaded click.
 */
using System;
using System.Collections;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.ApiImpl.DataAccess;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    class ClickDataRowSetImpl : RemoteObject, ClickDataRowSet
    {
        /*native methods*/
	    public TBoolean GetBoolean(Attr attr)
        {
		    // Throws DataException when no click is loaded, and APIException for a foreign context
		    // or an unknown attribute. The getter throws APIException if the attribute is not
		    // boolean.
		    return checkReadAccess(attr).getBoolean(currentClick);
	    }

	    public int GetClickId()
        {
		    checkExists();
		    return currentClick.clickId;
	    }

	    public DateTime GetClickTimestamp()
        {
		    checkExists();
		    return TConvert.convert(currentClick.clickTimestamp);
	    }

	    public TDate GetDate(Attr attr)
        {
		    return checkReadAccess(attr).getDate(currentClick);
	    }

	    public TDatetime GetDatetime(Attr attr)
        {
		    return checkReadAccess(attr).getDateTime(currentClick);
	    }

	    public TDouble GetDouble(Attr attr)
        {
		    return checkReadAccess(attr).getDouble(currentClick);
	    }

	    public TInteger GetInteger(Attr attr)
        {
		    return checkReadAccess(attr).getInteger(currentClick);
	    }

	    public int GetLinkId()
        {
		    checkExists();
		    return currentClick.linkId;
	    }

	    public int GetRecipientId()
        {
		    checkExists();
		    return currentClick.recipientId;
	    }

	    public RecipientState GetRecipientState()
        {
		    checkExists();
		    return (RecipientState) currentClick.recipientState;
	    }

	    public string GetRemoteHost()
        {
		    checkExists();
		    return TConvert.convert(currentClick.remoteHost);
	    }

	    public string GetString(Attr attr)
        {
		    return checkReadAccess(attr).getString(currentClick);
	    }

	    public TTime GetTime(Attr attr)
        {
		    return checkReadAccess(attr).getTime(currentClick);
	    }

	    public string GetUserAgent()
        {
		    checkExists();
		    return TConvert.convert(currentClick.userAgent);
	    }

	    public object GetObject(Attr attr)
        {
		    return checkReadAccess(attr).getObject(currentClick);
	    }

	    /*generic methods*/
	    public int GetRow()
        {
            // This is -1 before the first row and rowCount after the last, as set by
            // BeforeFirstRow and AfterLastRow.
            return currentRow;
        }

	    public int GetRowCount()
        {
            return rowCount;
        }

	    public bool Next()
        {
		    // With rowCount 0, currentRow -1 already equals rowCount-1, so an empty set never
		    // advances.
		    if(currentRow >= rowCount-1) return false;
		    currentRow++;
		    fetchClick();
		    return true;
	    }

	    public bool Previous()
        {
		    // Stops at row 0: from row 0 it returns false instead of moving back to the
		    // before-first position.
		    if(currentRow < 1) return false;
		    currentRow--;
		    fetchClick();
		    return true;
	    }

	    public void SetRow(int row)
        {
		    if(row < 0 || row >= rowCount) throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
		    currentRow = row;
		    fetchClick();
	    }

        public void Close()
        {
            _release(true);
        }


        /*non native methods*/

        private void fetchClick()
        {
            // Cleared first so that a failed fetch leaves no stale row behind for the getters.
            currentClick = null;
            try
            {
                currentClick = (ClickDTO)buffer.getObject(currentRow);
            }
            catch (IndexOutOfRangeException) // buffer miss
            {
                try
                {
                    // Moving forward, or the first miss since lastAccessedIndex starts at -1,
                    // passes 1 and stores the reply starting at currentRow.
                    if (currentRow >= lastAccessedIndex)
                    {
                        buffer.setBuffer(currentRow, service.fetchClick(_createCxt(), _refId(), currentRow, 1));
                    }
                    else
                    {
                        // Moving backward passes -1, and the reply is taken to end at currentRow.
                        // With currentRow 10 and four rows returned, startIndex is 7 and rows 7 to
                        // 10 are filled.
                        object[] fetchedArray = service.fetchClick(_createCxt(), _refId(), currentRow, -1);
                        int startIndex = currentRow - fetchedArray.Length + 1;
                        buffer.setBuffer(startIndex, fetchedArray);
                    }
                    // Records the row of this fetch so the next miss can tell whether the cursor
                    // is moving up or down.
                    lastAccessedIndex = currentRow;
                }
                catch (SoapException soapEx)
                {
                    _notify(soapEx);
                }

                try
                {
                    // A second miss means the service reply did not cover currentRow, which is
                    // reported as an APIException.
                    currentClick = (ClickDTO)buffer.getObject(currentRow);
                }
                catch (IndexOutOfRangeException iooreEx)
                {
                    throw new APIException("implementation error in ClickDataRowSetImpl", iooreEx);
                }
            }

        }

        private AttrGetter checkReadAccess(Attr attr)
        {
            if (currentClick == null) throw new DataException("click deleted");
            // Any Attr that is not a ContextAttribute fails this cast with InvalidCastException.
            ContextAttribute ctxAttr = (ContextAttribute)attr;
            if (ctxAttr.GetContext() == recipientContext)
            {
                // The Hashtable indexer yields null for an attribute that was not passed to the
                // constructor.
                AttrGetter ag = (AttrGetter)attrGetterMapping[attr];
                if (ag == null) throw new APIException("attribute not in fetch profile");
                return ag;
            }

            throw new APIException("wrong context");
        }

        private void checkExists()
        {
            if (currentClick == null) throw new DataException("click deleted");
        }

	    public void AfterLastRow()
        {
            currentRow = rowCount;
            currentClick = null;
        }

	    public void BeforeFirstRow()
        {
            currentRow = -1;
            currentClick = null;
        }

        /*constructor*/
        public ClickDataRowSetImpl(SessionContext sc, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs, ClickRowSetData result)
            : base(sc, result.remoteRefId)
        {
            this.rowCount = result.rowCount;
            service = (DataAccessServiceSoap)sc.getService("DataAccessService");
            recipientContext = rc;
            if (attrs != null)
            {
                for (int i = 0; i < attrs.Length; i++)
                {
                    AttrGetter g = AttrGetter.create(attrs[i]);
                    // typedIndices is parallel to attrs, so entry i holds the per-type slot for
                    // attrs[i]. Hashtable.Add throws ArgumentException if the same attribute
                    // appears twice.
                    g.typedIndex = result.typedIndices[i];
                    attrGetterMapping.Add(attrs[i], g);
                }
            }
            if (result.data != null)
            {
                if (result.data.Length > 0)
                {
                    // Rows delivered with the query result are cached from index 0, so early rows
                    // need no further service call.
                    buffer.setBuffer(0, result.data);
                }
            }
        }

	/**
	 * the actual buffer
	 */
	protected readonly IndexedBuffer buffer = new IndexedBuffer();

	/**
	 * current row index
	 */
	private int currentRow = -1;
	
	/**
	 * index of the last accessed row in the chain of remote ClickDataRowSet
	 */
	protected int lastAccessedIndex = -1;

	/**
	 * the colleciton of attributeGetters
	 */
	private Hashtable attrGetterMapping = new Hashtable();
	
	/**
	 * the service
	 */
	private DataAccessServiceSoap service;

	/**
	 * the RecipientContext
	 */
	private RecipientContext recipientContext;
	
	/**
	 * Number of Rows - also returned on statement creation
	 */
	private int rowCount;
	
	/**
	 * the current click
	 */
	private ClickDTO currentClick;
    }
}
