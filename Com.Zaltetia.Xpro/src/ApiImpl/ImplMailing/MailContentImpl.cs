/*
 * Presents a rendered mail from a BuildResult. Text parts are converted with TConvert on each
 * call, while attachments, embedded images and headers are prepared once in the constructor. Each
 * attachment and each embedded image is wrapped with the same renderer reference, which it later
 * uses to open streams on the server.
 */
using System;
using System.Collections;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

	internal class MailContentImpl : MailContent {
        /// <summary>
        /// Shared with every attachment built here and kept so that their content can be read
        /// through the renderer after construction.
        /// </summary>
        protected RemoteRef rendererRef;

		protected BuildResult result;
		protected Attachment[] attachments;
		protected Attachment[] embeddedImages;
        protected System.Collections.Hashtable header;

		public MailContentImpl(RemoteRef rendererRef, BuildResult result)  {
            this.rendererRef = rendererRef;
			this.result = result;
            this.attachments =   create(rendererRef,result.attachments);
            this.embeddedImages = create(rendererRef,result.embeddedImages);
            header = new System.Collections.Hashtable();
            if(result.headers != null)
            {
                for(int i=0;i<result.headers.Length;i++)
                {
                    // A repeated header name keeps the last value given for it. Null headers
                    // leave the table empty.
                    header[result.headers[i].name] = result.headers[i].value;
                }
            }
            
		}
        
        protected static Attachment [] create(RemoteRef rendererRef, AttachmentData [] ads)
        {
            // A null array from the build result gives an empty array, so GetAttachments and
            // GetEmbeddedImages never return null.
            if(ads == null) return new Attachment[0];
            Attachment [] ret = new Attachment[ads.Length];
            for(int i=0;i<ads.Length;i++)
            {
                ret[i] = new AttachmentImpl(rendererRef,ads[i]);
            }
            return ret;
        }
        
        public MailType GetMailType()
        {
            // The numeric mail type from the build result is cast straight to MailType without a
            // range check.
            return (MailType) result.mailType;	
        }
		public String GetHtmlText() {
			return TConvert.convert(result.mailPartHtmlText);	
		}

		public String GetPlainText() {
			return TConvert.convert(result.mailPartPlainText);
		}

		public String GetSubject() {
			return TConvert.convert(result.mailPartSubject); 
		}

        public String GetSenderAddress() {
			return TConvert.convert(result.mailPartSender);
		}

        public String GetReplyToAddress() {
			return TConvert.convert(result.mailPartReplyTo); 
		}

        public String GetBounceAddress() {
			return TConvert.convert(result.mailPartBounce); 
		}
        public String GetRecipientAddress() {
			return TConvert.convert(result.mailPartRecipient);
		}

		public Attachment[] GetAttachments() {
			// Returns the stored array itself, so a change one caller makes to it is seen by later
			// callers.
			return attachments;
		}

		public Attachment[] GetEmbeddedImages() {
			return embeddedImages;
		}

        public System.Collections.Hashtable GetHeader()
        {
            // Also returns the stored table itself, keyed by header name.
            return header;
        }
	}
}
