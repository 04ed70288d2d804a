/*
 * Manages mailings through the remote mailing service: it reads, removes, lists, clones and
 * creates mailings, and hands out renderers. Each remote call takes a fresh context from the
 * session. A SOAP fault is reported to the session's notify and then turned into null or false
 * instead of being thrown. List results are wrapped in MailingResultSet so that further rows can
 * be paged from the server.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

	using System;
    using System.Web.Services.Protocols;
    using Com.Zaltetia.Xpro.Api;
	using Com.Zaltetia.Xpro.Api.List;
    using Com.Zaltetia.Xpro.Api.Mailing;
    using Com.Zaltetia.Xpro.Api.Mail;
    using Com.Zaltetia.Xpro.Api.Util;
    using Com.Zaltetia.Xpro.Apiservice.Mailing5;

	internal class MailingManagerImpl : MailingManager, BOManager, TemporaryMailSender {

		protected  SessionContext sc;

		protected  Mailing5ServiceSoap mService;

		public MailingManagerImpl(SessionContext sc) {
			this.sc = sc;
			mService = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
		}

		/// <summary>
		/// A null reply from the service is raised as DataException rather than returned as a null
		/// mailing.
		/// </summary>
		public BusinessObject Get(int id) {
			try {
				MailingData data = mService.get(sc.createCxt(), id);
				if (data == null) {
					throw new DataException("mailing is orphaned");
				}
				return new MailingImpl(sc, data);
			}
			catch (SoapException e) {
				sc.notify(e);
				return null;
			}
		}

		public bool Remove(int id) {
			try {
				return mService.remove(sc.createCxt(), id);
			}
			catch (SoapException e) {
				sc.notify(e);
				return false;
      }
		}

		public BOResultSet SelectAll() {
			try {
				return new MailingResultSet(sc, mService.selectAll(sc.createCxt()));
			}
			catch (SoapException e) {
				sc.notify(e);
				return null;
			}
		}

		public BOResultSet Select(ListContext listContext, int stateFilter, int orderAttribute, int orderType) {
			try {
				return new MailingResultSet(sc, mService.select(sc.createCxt(), listContext.GetId(), stateFilter, orderAttribute, orderType));
			}
			catch (SoapException e) {
				sc.notify(e);
				return null;
			}
		}

		/// <summary>
		/// Filter errors come back inside the holder rather than as a SOAP fault. A non-null
		/// updExcDesc becomes FilterStmtException with its type and message, and only otherwise is
		/// the result set wrapped.
		/// </summary>
		public BOResultSet Select(ListContext listContext, int stateFilter, String filter, int orderAttribute, int orderType) {
			try {
				ResultSetDataHolder holder = mService.selectWithFilter(sc.createCxt(), listContext.GetId(), stateFilter, TConvert.convert(filter), orderAttribute, orderType);
				if (holder.updExcDesc != null) {
					throw new FilterStmtException(holder.updExcDesc.type, holder.updExcDesc.msg);
				}
				return new MailingResultSet(sc, holder.reultSet);
			}
			catch (SoapException e) {
				sc.notify(e);
				return null;
			}
		}

		/// <summary>
		/// Works like the four-argument Select but sends -1 for both order arguments.
		/// </summary>
		public BOResultSet Select(ListContext listContext, int stateFilter) {
			try {
				return new MailingResultSet(sc, mService.select(sc.createCxt(), listContext.GetId(), stateFilter, -1, -1));
			}
			catch (SoapException e) {
				sc.notify(e);
				return null;
			}
		}

		public MailingRenderer CreateRenderer() {
			return new MailingRendererImpl(sc);
		}

    public MailingRenderer CreateRendererForTestRecipient() {
			return new MailingRendererTestRecipientImpl(sc);
		}

    /// <summary>
    /// Mailings and temporary mails are both MailingImpl objects built from the list's id; they
    /// differ only in the number passed as the third argument.
    /// </summary>
    public Com.Zaltetia.Xpro.Api.Mailing.Mailing CreateMailing(ListContext listContext) {
			return new MailingImpl(sc, listContext.GetId(), 10001);
		}


    public TemporaryMail CreateTemporaryMail(ListContext listContext) {
			return new MailingImpl(sc, listContext.GetId(), -1);
		}

    /// <summary>
    /// The mail must be a MailingImpl, such as one made by CreateTemporaryMail, because its data
    /// field is sent directly. Any other TemporaryMail implementation fails the cast with
    /// InvalidCastException.
    /// </summary>
    public bool SendTemporaryMail(TemporaryMail mail, int recipientId) {
			try {
				return mService.sendTempMail(sc.createCxt(), ((MailingImpl)mail).data, recipientId);
			}
			catch (SoapException e) {
				sc.notify(e);
				return false;
			}
		}

    public bool SendTemporaryMail(TemporaryMail mail)
    {
			return SendTemporaryMail(mail, -2);
		}

        /// <summary>
        /// Clone errors arrive in mailingExcDesc; when it is set, its message is raised as
        /// DataException, otherwise the clone is built from dataHolder.value. A SOAP fault is
        /// notified and the method falls through to return null.
        /// </summary>
        public Com.Zaltetia.Xpro.Api.Mailing.Mailing cloneMailing(int mailingId, ListContext lc)
        {
            try
            {
                MailingDataHolder dataHolder = mService.cloneMailing(sc.createCxt(), mailingId, lc.GetId());
                MailingExcDesc excDesc = dataHolder.mailingExcDesc;
                if (excDesc != null)
                {
                    throw new DataException(excDesc.msg);
                }

                return new MailingImpl(sc, dataHolder.value);
            }
            catch (SoapException e)
            {
                sc.notify(e);
            }

            return null;
        }
    }
}
