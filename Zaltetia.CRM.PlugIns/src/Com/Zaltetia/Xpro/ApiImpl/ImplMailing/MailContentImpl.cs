/*
 * Turns a BuildResult from the mailing service into the MailContent view of one built mail. The
 * constructor converts the attachment and embedded-image records into AttachmentImpl objects up
 * front. All of them share the renderer's remote reference, so their content can still be streamed
 * later. The constructor also copies the header pairs into a Hashtable, while the text getters
 * pass the raw result fields through TConvert on every call.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

	using System;
	using Attachment = Com.Zaltetia.Xpro.Api.Mail.Attachment;
	using MailContent = Com.Zaltetia.Xpro.Api.Mail.MailContent;
	using MailType = Com.Zaltetia.Xpro.Api.Mail.MailType;
	using Com.Zaltetia.Xpro.Apiservice.Mailing5;
	using System.Collections;

	internal class MailContentImpl : MailContent {

		protected  RemoteRef rendererRef;

		protected  BuildResult result;

		protected  Attachment[] attachments;

		protected  Attachment[] embeddedImages;

		protected Hashtable header;
      
		public MailContentImpl(RemoteRef rendererRef, BuildResult result) {
			this.rendererRef = rendererRef;
			this.result = result;
			attachments = create(rendererRef, result.attachments);
			embeddedImages = create(rendererRef, result.embeddedImages);
			header = new Hashtable();
			// A null header array leaves an empty table; a repeated header name keeps the last
			// value given for it.
			if (result.headers != null) {
				for (int i = 0; i < result.headers.Length; i++) {
					header[result.headers[i].name] = result.headers[i].value;
				}
			}
		}
		
		/// <summary>
		/// A null record array gives an empty array rather than null, so callers of GetAttachments
		/// and GetEmbeddedImages can loop without a null check. Otherwise the result holds one
		/// AttachmentImpl per record, in the same order.
		/// </summary>
		protected static Attachment[] create(RemoteRef rendererRef, AttachmentData[] ads) {
			if (ads == null) {
				return new Attachment[0];
			}
			Attachment[] att = new Attachment[ads.Length];
			for (int i = 0; i < ads.Length; i++) {
				att[i] = new AttachmentImpl(rendererRef, ads[i]);
			}
			return att;
		}

		public MailType GetMailType() {
			return (MailType) result.mailType;
		}

		public String GetHtmlText()  {
			return TConvert.convert(result.mailPartHtmlText);
		}

		public String GetPlainText()  {
			return TConvert.convert(result.mailPartPlainText);
		}

		public String GetSubject()  {
			return TConvert.convert(result.mailPartSubject);
		}

		public String GetSenderAddress()  {
			return TConvert.convert(result.mailPartSender);
		}

		public String GetReplyToAddress()  {
			return TConvert.convert(result.mailPartReplyTo);
		}

		public String GetBounceAddress()  {
			return TConvert.convert(result.mailPartBounce);
		}

		public String GetRecipientAddress()  {
			return TConvert.convert(result.mailPartRecipient);
		}

		/// <summary>
		/// Returns the same array on each call, so a change a caller makes to it is seen by later
		/// callers.
		/// </summary>
		public Attachment[] GetAttachments()  {
			return attachments;
		}

		public Attachment[] GetEmbeddedImages()  {
			return embeddedImages;
		}

		public Hashtable GetHeader()  {
			return header;
		}
	}
}
