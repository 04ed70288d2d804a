/*
 * Exposes a server-side set of link rows as a scrollable cursor with the same paging scheme as the
 * click row set. The constructor keeps only the row count and remote reference. Unlike the click
 * version, no rows are placed in the buffer at construction. Next, Previous and SetRow move
 * currentRow and call fetchLink, which fills the IndexedBuffer on a miss, and each column reader
 * first requires a loaded LinkDTO.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.ApiImpl.DataAccess;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    class LinkDataRowSetImpl: RemoteObject, LinkDataRowSet
    {
        /*native methods*/

	    public int GetActionId()
        {
		    // Throws DataException after BeforeFirstRow, AfterLastRow or a failed fetch, since
		    // each of these leaves currentLink null.
		    checkExists();
		    return currentLink.actionId;
	    }

	    public int GetLinkId()
        {
		    checkExists();
		    return currentLink.linkId;
	    }

	    public string GetLinkName()
        {
		    checkExists();
		    return TConvert.convert(currentLink.linkName);
	    }

	    public LinkType GetLinkType()
        {
		    checkExists();
		    return (LinkType) currentLink.linkType;
	    }

	    public string GetLinkUrl()
        {
		    checkExists();
		    return TConvert.convert(currentLink.linkUrl);
	    }

	    public int GetMailingId()
        {
		    checkExists();
		    return currentLink.mailing;
	    }
	    /*generic methods*/
	    public int GetRow()
        {
            return currentRow;
        }

	    public int GetRowCount()
        {
            return rowCount;
        }

	    public bool Next()
        {
		    // Returns false at the last row. With rowCount 3, row 2 is the last one reached.
		    if(currentRow >= rowCount-1) return false;
		    currentRow++;
		    fetchLink();
		    return true;
	    }

	    public bool Previous()
        {
		    if(currentRow < 1) return false;
		    currentRow--;
		    fetchLink();
		    return true;
	    }

	    public void SetRow(int row)
        {
		    // Unlike Next and Previous, an out-of-range row throws IndexOutOfRangeException
		    // instead of returning false. Valid rows are 0 to rowCount-1.
		    if(row < 0 || row >= rowCount) throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
		    currentRow = row;
		    fetchLink();
	    }

        public void Close()
        {
            _release(true);
        }


        /*non native methods*/

        private void fetchLink()
        {
            currentLink = null;
            try
            {
                currentLink = (LinkDTO)buffer.getObject(currentRow);
            }
            catch (IndexOutOfRangeException) // buffer miss
            {
                try
                {
                    // Forward moves, and the first miss since lastAccessedIndex starts at -1,
                    // store the reply starting at currentRow.
                    if (currentRow >= lastAccessedIndex)
                    {
                        buffer.setBuffer(currentRow, service.fetchLink(_createCxt(), _refId(), currentRow, 1));
                    }
                    else
                    {
                        object[] fetchedArray = service.fetchLink(_createCxt(), _refId(), currentRow, -1);
                        // A backward reply is placed so that its last element lands on currentRow.
                        // Five links fetched for row 8 fill rows 4 to 8.
                        int startIndex = currentRow - fetchedArray.Length + 1;
                        buffer.setBuffer(startIndex, fetchedArray);
                    }
                    lastAccessedIndex = currentRow;
                }
                catch (SoapException soapEx)
                {
                    // If _notify returns, the lookup below runs anyway, and a row that is still
                    // missing becomes an APIException.
                    _notify(soapEx);
                }

                try
                {
                    currentLink = (LinkDTO)buffer.getObject(currentRow);
                }
                catch (IndexOutOfRangeException iooreEx)
                {
                    throw new APIException("implementation error in LinkDataRowSetImpl", iooreEx);
                }
            }
        }



        private void checkExists()
        {
            if (currentLink == null) throw new DataException("link deleted");
        }

	    public void AfterLastRow()
        {
            // Parks the cursor past the end. With at least one row, a following Previous moves to
            // rowCount-1 and fetches it.
            currentRow = rowCount;
            currentLink = null;
        }

	    public void BeforeFirstRow()
        {
            currentRow = -1;
            currentLink = null;
        }


        /*constructor*/
        public LinkDataRowSetImpl(SessionContext sc, LinkRowSetData result)
            : base(sc, result.remoteRefId)
        {
            // Nothing from result is put into the buffer here; only the count and the remote
            // reference are taken from it.
            this.rowCount = result.rowCount;
            service = (DataAccessServiceSoap)sc.getService("DataAccessService");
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
	 * index of the last accessed row in the chain of remote LinkDataListImpls
	 */
	protected int lastAccessedIndex = -1;
	/**
	 * the service
	 */
    DataAccessServiceSoap service;

	/**
	 * Number of Rows - also returned on statement creation
	 */
	private int rowCount;
	
	/**
	 * the current link data
	 */
	private LinkDTO currentLink;
    }
}
