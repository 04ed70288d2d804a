/*
 * Carries out click-data queries by passing each one to the DataAccessService SOAP proxy, which is
 * fetched once from the session context when the object is built. Each Select method first turns
 * the requested attributes into an int id array, then checks any required dates. It then calls the
 * matching service request with a new context from sc.createCxt(), the key values and the remote
 * reference id of the RecipientContext. Finally it wraps the returned ClickRowSetData in a
 * ClickDataRowSetImpl together with sc, rc and the original attrs. A SoapException is reported
 * through sc.notify and the method returns null, while any other exception reaches the caller.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.DataAccess;
using Com.Zaltetia.Xpro;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
	/// <summary>
	/// The methods come in four key groups (link, mailing, recipient, recipient plus mailing). Each
	/// group has an undated query and, for all groups except link, Before, After and Between
	/// variants. The link group has Before, After and Between variants along with its undated
	/// SelectByLink.
	/// </summary>
	internal class ClickDataImpl : Com.Zaltetia.Xpro.Api.DataAccess.ClickData
	{
		/// <summary>
		/// Kept so that each call can build a new request context, report SOAP faults and hand the
		/// session on to the row sets it creates.
		/// </summary>
		private SessionContext sc;
		/// <summary>
		/// Looked up once and shared by every query made on this instance.
		/// </summary>
		private DataAccessServiceSoap service;
		public ClickDataImpl (SessionContext sc)
		{
			this.sc = sc;
			// The cast throws InvalidCastException if the service registered under this name is
			// not a DataAccessServiceSoap, so construction fails instead of a later query.
			this.service = (DataAccessServiceSoap)sc.getService ("DataAccessService");
		}

		/// <summary>
		/// Returns the clicks for one link id.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByLink (int linkId, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				// Only the remote reference id of rc goes over the wire. rc must be a
				// RemoteObject, otherwise the cast throws InvalidCastException, and a null rc
				// throws NullReferenceException, neither of which is caught here.
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByLinkRequest (sc.createCxt (),
					                                  linkId, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				// The row set gets the original attrs, which may be null, and not the id array
				// sent to the service.
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for one mailing id and handles errors in the same way as
		/// SelectByLink.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByMailing (int mailingId, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByMailingRequest (sc.createCxt (),
					                                  mailingId, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for one recipient id.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipient (int recipientId, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientRequest (sc.createCxt (),
					                                  recipientId, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for one recipient within one mailing.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientAndMailing (int recipientId, int mailingId, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				// The service takes recipientId before mailingId, in the same order as this
				// method's parameters.
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientMailingRequest (sc.createCxt (), recipientId, mailingId,
					                                  ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the mailing's clicks before searchDate. The comparison with the date happens in
		/// the service.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByMailingBefore (int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				// Attribute ids are converted before the date check, so a null element in attrs
				// fails before a null date is reported.
				int[] attrIds = convertAttributesToIds (attrs);
				// This ArgumentNullException is thrown inside the try block, but the block only
				// catches SoapException, so the caller receives it instead of a null result.
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByMailingBeforeRequest (sc.createCxt (),
					                                  mailingId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the mailing's clicks after searchDate. It has the same null rule for searchDate
		/// as the Before variant.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByMailingAfter (int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByMailingAfterRequest (sc.createCxt (),
					                                  mailingId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the mailing's clicks between two dates.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByMailingBetween (int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				// startDate and endDate are checked one at a time, so a call with both null
				// reports startDate.
				if (startDate == null) {
					throw new System.ArgumentNullException ("startDate");
				}
				if (endDate == null) {
					throw new System.ArgumentNullException ("endDate");
				}
				// This code does not check the order of startDate and endDate, so the pair goes to
				// the service exactly as given.
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByMailingBetweenRequest (sc.createCxt (),
					                                  mailingId, startDate, endDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the link's clicks before searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByLinkBefore (int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByLinkBeforeRequest (sc.createCxt (),
					                                  linkId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the link's clicks after searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByLinkAfter (int linkId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByLinkAfterRequest (sc.createCxt (),
					                                  linkId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the link's clicks between startDate and endDate, with both dates required.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByLinkBetween (int linkId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (startDate == null) {
					throw new System.ArgumentNullException ("startDate");
				}
				if (endDate == null) {
					throw new System.ArgumentNullException ("endDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByLinkBetweenRequest (sc.createCxt (),
					                                  linkId, startDate, endDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the recipient's clicks before searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientBefore (int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientBeforeRequest (sc.createCxt (),
					                                  recipientId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the recipient's clicks after searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientAfter (int recipientId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientAfterRequest (sc.createCxt (),
					                                  recipientId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the recipient's clicks between startDate and endDate. Either null date throws
		/// before any service call.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientBetween (int recipientId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (startDate == null) {
					throw new System.ArgumentNullException ("startDate");
				}
				if (endDate == null) {
					throw new System.ArgumentNullException ("endDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientBetweenRequest (sc.createCxt (),
					                                  recipientId, startDate, endDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for recipient and mailing before searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientAndMailingBefore (int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientMailingBeforeRequest (sc.createCxt (),
					                                  recipientId, mailingId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for recipient and mailing after searchDate.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientAndMailingAfter (int recipientId, int mailingId, TDatetime searchDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (searchDate == null) {
					throw new System.ArgumentNullException ("searchDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientMailingAfterRequest (sc.createCxt (),
					                                  recipientId, mailingId, searchDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Returns the clicks for recipient and mailing between two dates. This overload passes the
		/// most arguments to the service: six in all, plus the context.
		/// </summary>
		[ComVisible (true)]
		public ClickDataRowSet SelectByRecipientAndMailingBetween (int recipientId, int mailingId, TDatetime startDate, TDatetime endDate, RecipientContext rc, Attr[] attrs)
		{
			try {
				int[] attrIds = convertAttributesToIds (attrs);
				if (startDate == null) {
					throw new System.ArgumentNullException ("startDate");
				}
				if (endDate == null) {
					throw new System.ArgumentNullException ("endDate");
				}
				Com.Zaltetia.Xpro.Apiservice.DataAccess.ClickRowSetData data = service.selectClickByRecipientMailingBetweenRequest (sc.createCxt (),
					                                  recipientId, mailingId, startDate, endDate, ((RemoteObject)rc)._remoteRef ().refId (), attrIds);
				return new ClickDataRowSetImpl (sc, rc, attrs, data);
			} catch (System.Web.Services.Protocols.SoapException e) {
				sc.notify (e);
				return null;
			}
		}

		/// <summary>
		/// Builds the id array sent to the service, keeping the order of attrs. For example, two
		/// attributes whose GetId returns 5 and 9 give [5, 9].
		/// </summary>
		private int[] convertAttributesToIds (Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
		{
			// A null attrs gives an empty array, so the service is never sent a null id list.
			if (attrs == null) {
				return new int[0];
			}
			int[] ret = new int[attrs.Length];
			for (int i = 0; i < attrs.Length; i++) {
				// A null element causes a NullReferenceException here, which the calling Select
				// method does not catch.
				ret [i] = attrs [i].GetId ();
			}
			return ret;
		}


	}

}
