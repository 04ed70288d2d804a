/*
 * Cursor over link rows held on the server. It moves like ClickDataRowSetImpl, but it holds
 * LinkDTO rows and has no attribute getters. The constructor keeps only rowCount and the remote
 * reference and preloads nothing into the buffer, so rows arrive through fetchLink requests as the
 * cursor moves. Every field accessor throws DataException while currentLink is null: before the
 * first move, after BeforeFirstRow or AfterLastRow, and after a failed load.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.ApiImpl.Util;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
/// <seealso cref="Com.Zaltetia.Xpro.Api.DataAccess.LinkDataRowSet" />
/// <seealso cref="Com.Zaltetia.Xpro.Api.DataAccess.DataRowSet" />

class LinkDataRowSetImpl : RemoteObject, LinkDataRowSet{

	private int rowCount;
	private DataAccessServiceSoap service;
	private LinkDTO currentLink;
	protected readonly IndexedBuffer buffer = new IndexedBuffer();
	/// <summary>
	/// -1 means before the first row; the first call to Next moves to 0.
	/// </summary>
	private int currentRow = -1;
	protected int lastAccessedIndex = -1;

	public LinkDataRowSetImpl(SessionContext sc, LinkRowSetData result) : base(sc, result.remoteRefId) {
		this.rowCount = result.rowCount;
		this.service = (DataAccessServiceSoap) sc.getService("DataAccessService");
	}

	public int GetActionId() {
		this.checkExists();
		return this.currentLink.actionId;
	}

	public int GetLinkId() {
		this.checkExists();
		return this.currentLink.linkId;
	}

	public String GetLinkName() {
		this.checkExists();
		return TConvert.convert(this.currentLink.linkName);
	}

	public LinkType GetLinkType() {
		this.checkExists();
		// The raw integer is cast to LinkType without a range check.
		return (LinkType) this.currentLink.linkType;
	}

	public String GetLinkUrl() {
		this.checkExists();
		return TConvert.convert(this.currentLink.linkUrl);
	}

	public int GetMailingId() {
		this.checkExists();
		// The mailing id comes from the DTO field named mailing.
		return this.currentLink.mailing;
	}

	public int GetRow() {
		return this.currentRow;
	}

	public int GetRowCount() {
		return this.rowCount;
	}

	public bool Next() {
		if (this.currentRow >= (this.rowCount - 1)) {
			return false;
		} else {
			this.currentRow++;
			this.fetchLink();
			return true;
		}
	}
	public bool Previous() {
		// Previous stops at row 0 and never goes back to -1.
		if (this.currentRow < 1) {
			return false;
		} else {
			this.currentRow--;
			this.fetchLink();
			return true;
		}
	}

    public void SetRow(int row) {
		if ((row < 0) || (row >= this.rowCount)) {
			throw new IndexOutOfRangeException("Index: " + row + ", Size: " + rowCount);
		} else {
			this.currentRow = row;
			this.fetchLink();
		}
	}
    public void Close() {
		this._release(true);
	}

	private void fetchLink() {
		this.currentLink = null;
		try {
			this.currentLink = (LinkDTO) this.buffer.getObject(this.currentRow);
		} catch(IndexOutOfRangeException){
			try {
				// At or after the last fetched row, one forward request is made and its result is
				// stored from currentRow.
				if (this.currentRow >= this.lastAccessedIndex) {
					this.buffer.setBuffer(this.currentRow, this.service.fetchLink(this._createCxt(), this._refId(), this.currentRow, 1));
				} else {
					Object[] links = this.service.fetchLink(this._createCxt(), this._refId(), this.currentRow, -1);
					// A backward block is placed so that its last element lands on currentRow; for
					// example, 3 links fetched for row 5 fill rows 3 to 5.
					this.buffer.setBuffer(this.currentRow - links.Length + 1, links);
				}
				this.lastAccessedIndex = this.currentRow;
			} catch (System.Web.Services.Protocols.SoapException e) {
				// If _notify returns, the re-read below decides the outcome; a row that is still
				// missing raises APIException.
				this._notify(e);
			}
			try {
				this.currentLink = (LinkDTO) this.buffer.getObject(this.currentRow);
			} catch (IndexOutOfRangeException e) {
				throw new APIException("implementation error in LinkDataRowSetImpl", e);
			}
		}
	}

	private void checkExists() {
		if (this.currentLink == null) {
			throw new DataException("link deleted");
		}
	}
    public void AfterLastRow(){
        // Past the end, Next returns false and Previous moves to rowCount-1.
        this.currentRow = this.rowCount;
        this.currentLink = null;
    }
    public void BeforeFirstRow(){
        this.currentRow = -1;
        this.currentLink = null;
    }
}
}
