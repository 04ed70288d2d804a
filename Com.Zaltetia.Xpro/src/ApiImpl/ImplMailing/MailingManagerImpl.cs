/*
 * Implements the mailing manager and temporary-mail sender on top of the remote Mailing5Service
 * SOAP proxy, which the constructor fetches once from the session context. Each call sends a fresh
 * sc.createCxt() context and wraps replies in MailingImpl or MailingResultSet objects that share
 * this session context. A SoapException is passed to sc.notify and becomes a null or false return.
 * DataException and FilterStmtException, which this class throws for error replies, are not caught
 * and reach the caller.
 */
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Event;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Template;
using Com.Zaltetia.Xpro.Api.Util;
using Com.Zaltetia.Xpro.ApiImpl.Log;
using Com.Zaltetia.Xpro.ApiImpl.List;

using ZaltetiaHessian.Xpro.Http;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing
{
	internal class MailingManagerImpl : MailingManager, TemporaryMailSender
	{
		protected SessionContext sc;
		protected Mailing5ServiceSoap mService;

		public MailingManagerImpl(SessionContext sc)
		{
			this.sc       = sc;
			// The cast requires the service registered under this name to implement
			// Mailing5ServiceSoap, or construction fails with InvalidCastException.
			this.mService = ((Mailing5ServiceSoap) sc.getService("Mailing5Service"));
		}

		#region BOManager-Implementierung 
		public BusinessObject Get(int id)
		{
			try
			{
				MailingData data = this.mService.get(this.sc.createCxt(), id);
				// A null reply is treated as an orphaned mailing; the DataException is not a
				// SoapException, so it escapes the catch below.
				if (data == null) {
					throw new DataException("mailing is orphaned");
				}
				return new MailingImpl(this.sc, data);
			}	
			catch (SoapException ex)
			{
				sc.notify(ex);
				return null;
			}
		}

		public bool Remove(int id)
		{
			try
			{
				return this.mService.remove(this.sc.createCxt(), id);
			}
			catch (SoapException ex)
			{
				sc.notify(ex);
				return false;
			}
		}

		public global::Com.Zaltetia.Xpro.Api.BOResultSet SelectAll()
		{
			try
			{
				return new MailingResultSet(this.sc, this.mService.selectAll(this.sc.createCxt()));
			}
			catch (SoapException ex)
			{
				sc.notify(ex);
				return null;
			}
		}
		#endregion

		#region MailingManager
		#region Select-Methods
		public global::Com.Zaltetia.Xpro.Api.BOResultSet Select(global::Com.Zaltetia.Xpro.Api.List.ListContext listContext, int stateFilter, int orderAttribute, int orderType)
		{
			try
			{
				return new MailingResultSet(this.sc, this.mService.select(this.sc.createCxt(), listContext.GetId(), stateFilter, orderAttribute, orderType));
			}
			catch (SoapException ex)
			{
				this.sc.notify(ex);
				return null;
			}
		}

		public BOResultSet Select(ListContext listContext, int stateFilter, string filter, int orderAttribute, int orderType)
		{
			try	{
				ResultSetDataHolder holder =  this.mService.selectWithFilter(this.sc.createCxt(), listContext.GetId(), stateFilter, TConvert.convert(filter), orderAttribute, orderType);
				// The server reports a rejected filter in updExcDesc instead of raising a SOAP
				// fault, so it is rethrown here as FilterStmtException with the server's type and
				// message.
				if(holder.updExcDesc != null) {
					throw new FilterStmtException(holder.updExcDesc.type, holder.updExcDesc.msg);
				}
				return new MailingResultSet(this.sc, holder.reultSet);
			}
			catch (SoapException ex) {
				this.sc.notify(ex);
				return null;
			}
		}

		public global::Com.Zaltetia.Xpro.Api.BOResultSet Select(global::Com.Zaltetia.Xpro.Api.List.ListContext listContext, int stateFilter)
		{
			try
			{
				// Uses the same remote select as the ordered overload and passes -1 for both
				// orderAttribute and orderType.
				return new MailingResultSet(this.sc, this.mService.select(this.sc.createCxt(), listContext.GetId(), stateFilter, -1, -1));
			}
			catch (SoapException ex)
			{
				this.sc.notify(ex);
				return null;
			}
		}
		#endregion
		public MailingRenderer CreateRenderer()
		{
			return (new MailingRendererImpl(this.sc));
		}

		public MailingRenderer CreateRendererForTestRecipient() 
		{
			return (new MailingRendererTestRecipientImpl(this.sc));
		}

		public Mailing CreateMailing(ListContext listContext)
		{
			// The mailing is bound to the list's id, and 10001 is passed unchanged to MailingImpl;
			// CreateTemporaryMail passes -1 instead.
			return (new MailingImpl(this.sc, listContext.GetId(), 10001));
		}
		#endregion

		public TemporaryMail CreateTemporaryMail(ListContext listContext)
		{
			return (new MailingImpl(this.sc, listContext.GetId(), -1));
		}

		public bool SendTemporaryMail(TemporaryMail mail, int recipientId)
		{
			try
			{
				// The cast reaches the underlying data, so any TemporaryMail that is not a
				// MailingImpl raises InvalidCastException.
				return mService.sendTempMail(sc.createCxt(), ((MailingImpl)mail).data, recipientId);
			}
			catch (SoapException ex)
			{
				this.sc.notify(ex);
				return false;
			}
		}

		public bool SendTemporaryMail(TemporaryMail mail)
		{
			// Forwards to the overload above with -2 as the recipient id.
			return SendTemporaryMail(mail, -2);
		}

		public Mailing cloneMailing(int mailingId, ListContext lc)
		{
			try {
				MailingDataHolder holder = mService.cloneMailing(sc.createCxt(), mailingId, lc.GetId());
				MailingExcDesc excDesc = holder.mailingExcDesc;
				// A clone failure reported in the holder becomes a DataException carrying the
				// server's message; only a SoapException ends in the null return.
				if(excDesc != null) {
					throw new DataException(excDesc.msg);
				}
				return new MailingImpl(sc, holder.value);
			} catch(SoapException ex) {
				sc.notify(ex);
			}
			return null;
		}
	}
}
