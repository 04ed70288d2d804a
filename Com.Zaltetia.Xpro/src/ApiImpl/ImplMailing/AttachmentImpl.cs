using System;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {
	internal class AttachmentImpl : Attachment {
        /// <summary>
        /// Remote reference to the renderer that built the mail; content is streamed through it on
        /// request.
        /// </summary>
        protected RemoteRef rendererRef;
		protected AttachmentData data;

		public AttachmentImpl(RemoteRef rendererRef, AttachmentData data) {
            this.rendererRef = rendererRef;
			this.data = data;
            
		}
		
		
		/// <summary>
		/// Returns the name of the attachment.
		/// </summary>
		/// <returns>the name of this attachment</returns>
        public String GetName() {
			return data.name;
		}
		/// <summary>
		/// Returns the size of the attachment.
		/// </summary>
		/// <returns>the size of this attachment in bytes</returns>
		public long GetSize() {
			return data.size;
		}

		/// <summary>
		/// Returns the content type of the underlying <code>DataHandler</code>. This is NOT the MIME
		/// content type of the attachment.
		/// </summary>
		/// <returns>the content type of the underlying <code>DataHandler</code></returns>
        public String GetContentType() {
			return data.contentType;
		}

        /// <summary>
		/// Returns a stream for reading the data of the attachment.
		/// <p>
		/// Creates a new stream for every call.
		/// </p>
		/// </summary>
		/// <returns>a stream providing the data of this attachment, null in case of an error</returns>
        public System.IO.Stream GetContent() {
            try
            {
                
                Mailing5ServiceSoap service = (Mailing5ServiceSoap) rendererRef.getService("Mailing5Service"); 
                // The attachment's stream id is only valid on the renderer that produced it. Each
                // call opens a new remote stream, so callers must close each one.
                string streamId = service.getInputStream(rendererRef.createCxt(),rendererRef.refId(),data.streamId);
                return new RemoteInputStream(rendererRef.createRemoteRef(streamId));
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                rendererRef.notify(e);
                return null;
            }
        }
		
	}
}
