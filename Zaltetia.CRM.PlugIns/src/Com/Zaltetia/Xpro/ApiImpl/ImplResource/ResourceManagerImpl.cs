/*
 * Looks up, lists, removes and uploads resources through the remote resource service. The proxy is
 * fetched once in the constructor, and every call passes the session id from the SessionContext.
 * Records come back wrapped as ResourceImpl, listings as ResourceResultSet. SOAP failures go to
 * SessionContext.notify, and the method then returns null or false. Argument errors and
 * DataException are thrown to the caller.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Resource;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Resource;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplResource {

	class ResourceManagerImpl : ResourceManager, BOManager {

		protected SessionContext sc;
		protected ResourceServiceSoap service;

		public ResourceManagerImpl(SessionContext sc) {
			this.sc = sc;
			this.service = 
					(ResourceServiceSoap) sc.getService("ResourceService");
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public BusinessObject Get(int id) {
			try {
				ResourceData d = service.get(sc.GetSessionId(), id);
				// A missing record is reported by throwing, not by returning null; only
				// SoapException is caught below.
				if (d == null) {
					throw new DataException("resource is orphaned");
				} else {
					return new ResourceImpl(sc, d);
				}
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public bool Remove(int id) {
			try {
				return service.remove(sc.GetSessionId(), id);
			}
			catch (SoapException se) {
				sc.notify(se);
				return false;
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public BOResultSet SelectAll() {
			try {
				// Passes -1 for both order arguments instead of a ResourceAttribute and an Order
				// value.
				return new ResourceResultSet(sc,
						service.selectAll(sc.GetSessionId(), -1, -1));
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public BOResultSet Select(
				Api.Mailing.Mailing mailing,
				ResourceAttribute orderAttribute, Order orderType) {
			try {
				// Only these five attributes pass. Any other value throws ArgumentException, which
				// the SoapException handler does not catch.
				switch (orderAttribute) {
				case ResourceAttribute.NAME:
					break;
				case ResourceAttribute.SIZE:
					break;
				case ResourceAttribute.CREATION_DATETIME:
					break;
				case ResourceAttribute.SHARING_TYPE:
					break;
                case ResourceAttribute.USER_ID:
						break;
				default:
					throw new ArgumentException(
							"illegal orderAttribute: " + orderAttribute);
				}
				// mailing must not be null, because both its id and its list context id are sent
				// to the service.
				return new ResourceResultSet(sc,
						service.select(sc.GetSessionId(),
						mailing.GetId(), mailing.GetListContextId(),
						(int) orderAttribute, (int) orderType));
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
		}
		
		[System.Runtime.InteropServices.ComVisible(true)]
		public BOResultSet SelectAll(
				ResourceAttribute orderAttribute, Order orderType) {
			try {
				// Same five-attribute check as Select, with the same ArgumentException for
				// anything else.
				switch (orderAttribute) {
				case ResourceAttribute.NAME:
					break;
				case ResourceAttribute.SIZE:
					break;
				case ResourceAttribute.CREATION_DATETIME:
					break;
				case ResourceAttribute.SHARING_TYPE:
					break;
                case ResourceAttribute.USER_ID:
					break;
				default:
					throw new ArgumentException(
							"illegal orderAttribute: " + orderAttribute);
				}
				return new ResourceResultSet(sc,
						service.selectAll(sc.GetSessionId(),
						(int) orderAttribute, (int) orderType));
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public Api.Resource.Resource Upload(Api.Mailing.Mailing owner,
				string filename, Stream stream) {
			return Upload(filename, SharingType.MAILING, owner.GetId(), stream);
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public Api.Resource.Resource Upload(Api.List.ListContext owner,
				string filename, Stream stream) {
			return Upload(filename, SharingType.LIST, owner.GetId(), stream);
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public Api.Resource.Resource Upload(string filename, Stream stream) {
			// System-wide uploads send 0 as the owner id.
			return Upload(filename, SharingType.SYSTEM, 0, stream);
		}

		/// <summary>
		/// Shared by the three public overloads. The steps must run in this order: service.upload
		/// opens a transfer and returns a remote reference id and maxChunkSize. Uploader then sends
		/// the stream through that reference. Finally, commitUpload turns the transfer into a
		/// resource record.
		/// </summary>
		protected Api.Resource.Resource Upload(string filename,
				SharingType sharingType, int boId, Stream stream) {
			// A null or empty filename throws before any server call.
			if (filename == null || filename.Length == 0) {
				throw new ArgumentException("illegal filename value");
			}
			RemoteRef resRef = null;
			try {
				UploadData resUploadData = service.upload(sc.GetSessionId(),
						(int) sharingType, boId, filename);
				resRef = sc.createRemoteRef(resUploadData.remoteRefId);
                try {
                    Uploader.upload(resRef, stream, resUploadData.maxChunkSize, false);
                    ResourceData data = service.commitUpload(
                            sc.GetSessionId(), resRef.refId());
                    return 
                            data == null ? null : new ResourceImpl(sc, data);
                } 
                catch (IOException)
                {
                    // A stream failure returns null without notifying the session; the finally
                    // block still releases the reference.
                    return null;
                }
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
			finally {
				// Runs on every exit once the reference exists, on success and on both failure
				// paths. If service.upload itself failed, resRef is still null and nothing is
				// released.
				if (resRef != null) {
					resRef.release(false);
				}
			}
		}
	}
}
