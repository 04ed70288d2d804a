/*
 * Wraps one attachment record from a mail build. Name, content type and size are read straight
 * from that record with no remote call, while the content is fetched on demand from the mailing
 * service through the renderer's remote reference.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

	using System;
    using System.Web.Services.Protocols;
    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Mail;
	using Com.Zaltetia.Xpro.ApiImpl.Core;
    using Com.Zaltetia.Xpro.Apiservice.Mailing5;
    using System.IO;


	internal class AttachmentImpl : Attachment {

		protected  RemoteRef rendererRef;

		protected  AttachmentData data;

		public AttachmentImpl(RemoteRef rendererRef, AttachmentData data) {
			this.rendererRef = rendererRef;
			this.data = data;
		}

		public String GetName() {
			return data.name;
		}

		public String GetContentType() {
			return data.contentType;
		}

		public long GetSize() {
			return data.size;
		}
	
		/// <summary>
		/// Each call asks the service for a new stream id, so two calls give two separate streams.
		/// A SOAP fault is passed to the reference's notify and the method returns null.
		/// </summary>
		public Stream GetContent() {
			try {
				Mailing5ServiceSoap service = (Mailing5ServiceSoap) rendererRef.getService("Mailing5Service");
				String refId = service.getInputStream(rendererRef.createCxt(), rendererRef.refId(), data.streamId);
				return new RemoteInputStream(rendererRef.createRemoteRef(refId));
			}
			catch (SoapException e) {
				rendererRef.notify(e);
				return null;
			}
		}
	}
}
