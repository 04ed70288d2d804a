/*
 * Wraps one ResourceData record from the remote resource service as a COM-visible resource.
 * Getters read the cached record, while Reload and GetInputStream call the service again through
 * the shared SessionContext with its session id. A SOAP failure is handed to SessionContext.notify
 * instead of being thrown. The static convert turns a service array into wrappers for the manager
 * and the result set.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Resource;
using Com.Zaltetia.Xpro.Apiservice;
using Com.Zaltetia.Xpro.Apiservice.Resource;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplResource {

	class ResourceImpl : Api.Resource.Resource, BusinessObject {
		
		protected SessionContext sc;
		/// <summary>
		/// Cached snapshot of the record; every getter reads it, and only Reload replaces it.
		/// </summary>
		protected ResourceData data;

		public ResourceImpl(SessionContext sc, ResourceData data) {
			this.sc = sc;
			this.data = data;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public int GetId() {
			return data.id;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public void CommitUpdate() {
			// Sends nothing to the server; it only refreshes the cached record.
			Reload();
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public void Reload() {
			try {
				ResourceServiceSoap service = (ResourceServiceSoap) sc.getService("ResourceService");
				ResourceData d = service.get(sc.GetSessionId(), data.id);
				// A null reply means the id no longer exists; the DataException is not a
				// SoapException, so it reaches the caller and data keeps its old value.
				if (d == null) {
					throw new DataException("deleted object");
				} else {
					data = d;
				}
			}
			catch (SoapException se) {
				sc.notify(se);
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public string GetName() {
			return data.name;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public DateTime GetCreationDatetime() {
			return TConvert.convert(data.creationDatetime);
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public long GetSize() {
			return data.size;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public int GetUserId() {
			return data.userId;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public int GetListContextId() {
			return data.listContextId;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public int GetMailingId() {
			return data.mailingId;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public SharingType GetSharingType() {
			return (SharingType) data.sharingType;

		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public string GetContentType() {
			return data.contentType;
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public System.IO.Stream GetInputStream() {
			try {
				ResourceServiceSoap service = (ResourceServiceSoap) sc.getService("ResourceService");
				// The service returns a reference id for a server-side stream, read through
				// RemoteInputStream; on a SOAP failure the caller gets null.
				RemoteRef resRef = sc.createRemoteRef(
						service.getInputStream(sc.GetSessionId(), data.id));
				return new RemoteInputStream(resRef);
			}
			catch (SoapException se) {
				sc.notify(se);
				return null;
			}
		}

		[System.Runtime.InteropServices.ComVisible(true)]
		public static Api.Resource.Resource[] convert(SessionContext sc,
				ResourceData[] data) {
			if (data == null || data.Length == 0) {
				return new Api.Resource.Resource[0];
			}
			Api.Resource.Resource[] res = new Api.Resource.Resource[data.Length];
			for (int i = 0; i < res.Length; ++i) {
				// Null entries stay null at the same index, so [a, null, b] becomes [wrapper(a),
				// null, wrapper(b)].
				if (data[i] != null) {
					res[i] = new ResourceImpl(sc, data[i]);
				}
			}
			return res;
		}
	}
}
