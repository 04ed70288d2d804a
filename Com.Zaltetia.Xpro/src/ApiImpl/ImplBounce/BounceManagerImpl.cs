/*
 * Selects bounces through the bounce SOAP service and acts as the delegate that pages through the
 * resulting server-side result sets. Every select has a short overload that passes no recipient
 * context and no attributes. The full overload sends the context's remote reference id, or "-1",
 * together with the attribute ids, then wraps the returned ResultSetData in a
 * BounceDelegateResultSet that points back at this manager. That result set later calls
 * fetchBounces and removeBOs with its own remote reference. SOAP failures are reported to the
 * session context and turned into a null or false return instead of being thrown.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Bounce;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Apiservice.Bounce;


namespace Com.Zaltetia.Xpro.ApiImpl.ImplBounce
{
	/// <summary>
	/// Manager for bounces.
	/// </summary>
	internal class BounceManagerImpl : Com.Zaltetia.Xpro.Api.Bounce.BounceManager, BOResultSetDelegate  {

		/// <summary>
		/// Shared with every BounceDelegateResultSet created here; it supplies the call context for
		/// each service request and receives SOAP errors through notify.
		/// </summary>
		SessionContext sc;
		Bounce2ServiceSoap service;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sc">Session context for this API session.</param>
        public BounceManagerImpl(SessionContext sc) {
			this.sc = sc;
			// The service is looked up once per manager and reused by all its calls.
			service = (Bounce2ServiceSoap) sc.getService("Bounce2Service");
		}

		/// <seealso cref="BounceManager.SelectAfter"/>
		public BOResultSet SelectAfter(TDatetime searchDate)
        {
            
            // The casts select the full overload; with a null context and null attrs the attribute
            // mapping of the returned bounces stays empty.
            return this.SelectAfter(searchDate,(Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }
        public BOResultSet SelectAfter(TDatetime searchDate, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                
                // "-1" stands for no recipient context; otherwise the context must be a
                // RemoteObject, or the cast throws InvalidCastException.
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                
                // Attribute ids keep the order of attrs, which the result set relies on when it
                // pairs them with typedIndices.
                int[] attrIds = convertAttributesToIds(attrs);
                ResultSetData rs = service.selectAfter(sc.createCxt(), searchDate,remoteRefId,attrIds);
                
                // attrs, not attrIds, is passed on because the result set keys its getters by the
                // Attr objects themselves.
                return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                
                // Only SoapException is caught; other exceptions, including those thrown while
                // building the result set, reach the caller.
                this.sc.notify(e);
                return null;
            }
		}
		/// <seealso cref="BounceManager.SelectBefore"/>
        public BOResultSet SelectBefore(TDatetime searchDate) 
        {
            return this.SelectBefore(searchDate, (Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }
        public BOResultSet SelectBefore(TDatetime searchDate, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                int[] attrIds = convertAttributesToIds(attrs);
                ResultSetData rs = service.selectBefore(sc.createCxt(), searchDate,remoteRefId,attrIds);
                
                return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
		}

		/// <seealso cref="BounceManager.SelectBetween"/>
        public BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate) 
        {
            return this.SelectBetween(startDate, stopDate, (Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }

		public BOResultSet SelectBetween(TDatetime startDate, TDatetime stopDate, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                 int[] attrIds = convertAttributesToIds(attrs);
                 ResultSetData rs = service.selectBetween(sc.createCxt(), startDate, stopDate,remoteRefId,attrIds);
                 return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
        }

        ///<seealso cref="BounceManager.Get"/>
        public Com.Zaltetia.Xpro.Api.BusinessObject Get(int id)
        {
            try
            {
                // The bounce built here has no recipient context and no attribute getters, unlike
                // bounces from a select with attributes.
                Com.Zaltetia.Xpro.Api.Bounce.Bounce b = BounceImpl.convert(sc, service.get(sc.createCxt(),id));
                // A null record from the service means the bounce is gone; DataException is not a
                // SoapException, so it escapes the catch below.
                if(b==null) throw new DataException("bounce mail deleted");
                return b;
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
        
        }
        ///<seealso cref="BounceManager.Remove"/>
        public bool Remove(int id)
        {
            try
            {
                // Returns the service's own answer; false is also returned after a SOAP error has
                // been reported.
                return service.remove(sc.createCxt(),id);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return false; 
            }
        
        }
        public BOResultSet SelectAll()
        {
            return this.SelectAll((Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }
		public BOResultSet SelectAll(Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                int[] attrIds = convertAttributesToIds(attrs);
                ResultSetData rs = service.selectAll(sc.createCxt(),remoteRefId,attrIds);
                return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
		}

		
		

        /// <summary>
        /// Bounce result sets do not use this path: BounceDelegateResultSet overrides fetchBOs and
        /// calls fetchBounces instead, because raw BounceData must be paired with the attribute
        /// getters.
        /// </summary>
        public Com.Zaltetia.Xpro.Api.BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index,int direction)
        {
            throw new NotSupportedException("bounces are fetched with fetchBounces");
        }

        /// <summary>
        /// Uses the result set's own reference for the call context and id, not this manager's
        /// session context, and lets SOAP errors propagate.
        /// </summary>
        public BounceData[] fetchBounces(RemoteRef resultSetRef, int index, int direction)
        {
            return service.fetch(resultSetRef.createCxt(),resultSetRef.refId(),index,direction);
        }

        /// <summary>
        /// Like fetchBounces, it addresses the result set through its reference and returns the
        /// service's integer result as it is.
        /// </summary>
        public int removeBOs(RemoteRef resultSetRef, Com.Zaltetia.Xpro.Api.TInteger [] indexRanges)
        {
            return service.removeSelection(resultSetRef.createCxt(),resultSetRef.refId(),indexRanges);
        }

        
        ///<seealso cref="BounceManager.SelectByMailingId"/>        
		public BOResultSet SelectByMailingId(int mailingId)
        {
            return this.SelectByMailingId(mailingId, (Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }
        public BOResultSet SelectByMailingId(int mailingId, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                 int[] attrIds = convertAttributesToIds(attrs);
                 ResultSetData rs = service.selectByMailingId(sc.createCxt(), mailingId,remoteRefId,attrIds);
                 
                 return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
		}

        ///<seealso cref="BounceManager.SelectByListId"/>        
		public BOResultSet SelectByListId(int listId)
        {
            return this.SelectByListId(listId, (Com.Zaltetia.Xpro.Api.Recipient.RecipientContext) null, (Com.Zaltetia.Xpro.Api.Recipient.Attr[])null);
        }
        public BOResultSet SelectByListId(int listId, Com.Zaltetia.Xpro.Api.Recipient.RecipientContext rc, Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            try
            {
                string remoteRefId = "-1";
                if (rc != null) remoteRefId = ((RemoteObject)rc)._remoteRef().refId();
                 int[] attrIds = convertAttributesToIds(attrs);
                 ResultSetData rs = service.selectByListId(sc.createCxt(), listId,remoteRefId,attrIds);
                 
                 return new BounceDelegateResultSet(sc,this,rs,rc,attrs);
            }
            catch(System.Web.Services.Protocols.SoapException e) 
            {
                this.sc.notify(e);
                return null; 
            }
		}
        
        private int[] convertAttributesToIds(Com.Zaltetia.Xpro.Api.Recipient.Attr[] attrs)
        {
            
            // A null array becomes an empty one, so the service receives an id array in every
            // case; for attributes with ids 7 and 12 the result is {7, 12}.
            if(attrs==null) return new int[0];
            int[] attrIds = new int[attrs.Length];
            for(int i=0;i<attrs.Length;i++)
            {
                attrIds[i] = attrs[i].GetId();
            }
            return attrIds;
        }
	}
}
