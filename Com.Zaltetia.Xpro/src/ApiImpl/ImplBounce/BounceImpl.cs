using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Bounce;

using Com.Zaltetia.Xpro.Apiservice.Bounce;
using Com.Zaltetia.Xpro.ApiImpl.Recipient;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplBounce
{
	/// <summary>	
	/// Implementation of the <see cref="Bounce"/> class.
	/// </summary>
	/// <seealso cref="BounceManager"/>
	internal class BounceImpl : Com.Zaltetia.Xpro.Api.Bounce.Bounce {
		private BounceData data;
        SessionContext sc;
		Bounce2ServiceSoap service;
        private Com.Zaltetia.Xpro.Api.Recipient.RecipientContext recipientContext;

        private System.Collections.Hashtable attrGetterMapping;

		/// <summary>	
		/// Constructor.
		/// </summary>
        public BounceImpl(SessionContext sc, BounceData bounceData, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, System.Collections.Hashtable attrGetterMapping)
        {
            this.sc = sc;
            data = bounceData;
            // Header, subject, text and stream lookups go back to the server per call; only the
            // list fields are held in data.
            service = (Bounce2ServiceSoap) sc.getService("Bounce2Service");
            recipientContext = rc;

            // The mapping is shared with the result set and every other bounce from it, not
            // copied. It is null for bounces built by convert(sc, data).
            this.attrGetterMapping = attrGetterMapping;
            
        }

		/// <returns>
		/// The type of the bounce. For details see <code><link>BounceCategory</link></code>.
		/// </returns>
		public int GetCategory()
		{
			
			return data.category;
		}
                
        
        
		/// <returns>
		/// Header of the bounce. <Code>null</Code> in case of an error.
		/// </returns>	
		public string GetHeaders() {
            try
            {
                return service.getHeaders(sc.createCxt(), data.id);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                sc.notify(e);
                return null; 
            }  
		}

		/// <returns>
		/// The list-Id of the bounce. Returns <code>-1</code> if the list-Id could not
		/// be determined.
		/// </returns>
		public int GetListId() {
			
			return data.listId;
		}

		/// <returns>
		/// Stream providing the mimeMessage. null in case of 
		/// an error.
		/// </returns>
		public System.IO.Stream GetMIMEMessageAsStream()
        {
            try
            {
                // The server opens a stream for this bounce and returns an id; the local stream
                // then reads through a remote reference to it.
                string streamId = service.createStream(sc.createCxt(), data.id);
                return new RemoteInputStream(sc.createRemoteRef(streamId));
            }
            catch(System.Web.Services.Protocols.SoapException se) 
            {
                this.sc.notify(se);
                return null; 
            }  
            
        }

		/// <returns>
		/// MailingId of the bounce. Returns <code>-1</code> if no concrete 
		/// mailing could be specified.       
		/// </returns>
		public int GetMailingId() {
			
			return data.mailingId;
		}

		/// <returns>
		/// Date the bounce has arrived.
		/// </returns>
		public TDatetime GetReceptionDate() {
			
			return data.receptionDate;
		}

		/// <returns>
		/// RecipientId of the bounce. Returns <code>-1</code> if no concrete 
		/// recipient could be specified.
		/// </returns>
		public int GetRecipientId() {
			
			return data.recipientId;
		}

		/// <returns>
		/// The sender of the bounce.
		/// </returns>
		public string GetSender() {
			
			return data.sender;
		}
		
		/// <returns>
		/// Subject of the bounce. <Code>null</Code> in case of an error.
		/// </returns>
		public string GetSubject() {
			try
            {
                return service.getSubject(sc.createCxt(), data.id);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                sc.notify(e);
                return null; 
            }          
		}

		/// <returns>Flat text content of the message. 
		/// In case of HTML no tags are included. 
		/// <Code>null</Code> if the email is a binary or <Code>null</Code> in case of an error.
		/// </returns>
		public string GetTextContent() 
        {
			try
            {
                return service.getFlatText(sc.createCxt(),data.id);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                sc.notify(e);
                return null; 
            }  
		}

		public void CommitUpdate() {
			// Bounces are read-only, so every commit fails.
			throw new UpdateException(-4,
											  -1000,
											  "No updates are allowed for Bounces.");
		}

		/// <returns>Internal bounce id</returns>
        public int GetId()
        {
            return data.id;
        }
		/// <summary>
		/// reloads the bounce from DB. if it has been deleted
		/// since the last select, a DataException gets thrown
		/// </summary>
		public void Reload() {
			try {
				data = service.get(sc.createCxt(), data.id);
				// The server signals a deleted bounce with null. The field has already been
				// overwritten at that point, so data stays null and later getters fail.
				if (data == null) {
					throw new DataException("bounce deleted");
				}
			}
			catch(System.Web.Services.Protocols.SoapException e) 
			{
				sc.notify(e);
			}
		}
		

		/// <returns>
		/// The EmailAddress that matched detection.
		/// </returns>
		public string GetMatchedEmailAddress() {
			
			return data.matchedEmail;
		}
        
        /// <summary>
        /// The typed getters check context and fetch profile first, then read from the arrays
        /// filled for the requested attributes. A getter of the wrong type throws "attribute type
        /// mismatch".
        /// </summary>
        public Com.Zaltetia.Xpro.Api.TDate GetDate(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getDate(data);
        }
        public Com.Zaltetia.Xpro.Api.TDatetime GetDatetime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getDateTime(data);
        }
        public Com.Zaltetia.Xpro.Api.TDouble GetDouble(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getDouble(data);
        }
        public Com.Zaltetia.Xpro.Api.TInteger GetInteger(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getInteger(data);
        }
        public string GetString(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getString(data);
        }
        public Com.Zaltetia.Xpro.Api.TBoolean GetBoolean(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getBoolean(data);
        }
        public Com.Zaltetia.Xpro.Api.TTime GetTime(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getTime(data);
        }
        public object GetObject(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            return checkReadAccess(attr).getObject(data);
        }

        public Com.Zaltetia.Xpro.Api.Bounce.RecipientState GetRecipientState()
        {
            // Plain cast of the server value; values without a matching enum member are passed
            // through unchecked.
            return (Com.Zaltetia.Xpro.Api.Bounce.RecipientState) data.recipientState;
        }

        public static Com.Zaltetia.Xpro.Api.Bounce.Bounce convert(SessionContext sc, BounceData bounceData)
        {
            if (bounceData == null) return null;
            
            // Bounces fetched singly carry no recipient context or mapping, so typed attribute
            // reads on them do not work.
            return new BounceImpl(sc, bounceData, null, null);
        }

        private AttrGetter checkReadAccess(Com.Zaltetia.Xpro.Api.Recipient.Attr attr)
        {
            // The cast assumes every Attr passed in is a ContextAttribute, otherwise
            // InvalidCastException. The reference comparison demands the same context object that
            // was given to the select call.
            ContextAttribute contextAttr = (ContextAttribute) attr;
            if((object) contextAttr.GetContext() != (object) recipientContext)
            {
                throw new APIException("wrong context");
            }
            AttrGetter ag = (AttrGetter) attrGetterMapping[attr];
            if(ag == null) throw new APIException("attribute not in fetch profile");
            return ag;
        }
    }
}
