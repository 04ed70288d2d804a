/*
 * Gives API access to the mailing templates held by the mailing template SOAP service: creating
 * unsaved templates, fetching or removing one by id, and selecting all templates or those of a
 * list context, optionally ordered. One service proxy, looked up in the constructor, serves every
 * call. The select methods wrap the service's result set data in a DelegateBOResultSet with this
 * manager as its delegate, and fetchBOs and removeBOs forward that result set's remote reference
 * to the service. In Get, Remove and the select methods a SoapException is passed to sc.notify and
 * null or false is returned.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.MailingTemplate;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using System.Data;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using MailingTemplate = Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailingTemplate
{
    /// <summary> Implementation of the MailingTemplateManager interface.
    /// </summary>
    internal class MailingTemplateManagerImpl : MailingTemplateManager, BOResultSetDelegate
    {
        protected SessionContext sc;
        protected Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap service;
        public MailingTemplateManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap)sc.getService("MailingTemplateService");
        }
        [ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Api.BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            // The RemoteRef must also be a SessionContext, because the cast becomes the session of
            // each new template; otherwise InvalidCastException is thrown.
            return MailingTemplateImpl.convert((SessionContext)resultSetRef, service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }
        [ComVisibleAttribute(true)]
        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            // Service exceptions are not caught here; the index ranges go to the service unchanged
            // and its int result is returned.
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }

        [ComVisibleAttribute(true)]
        public MailingTemplate CreateTemplate(Com.Zaltetia.Xpro.Api.List.ListContext listContext, MimeType mimeType)
        {
            // Only a local object is built, and its data reaches the service through CommitUpdate
            // with the list context and MIME type attributes already flagged as changed. A null
            // listContext throws NullReferenceException.
            MailingTemplateImpl mailingTemplateImpl = new MailingTemplateImpl(sc, new Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData());
            mailingTemplateImpl.updateListContextId(listContext.GetId());
            mailingTemplateImpl.updateMimeType((int)mimeType);
            return mailingTemplateImpl;
        }
        [ComVisibleAttribute(true)]
        public BOResultSet Select(ListContext listContext)
        {
            try
            {
                // -1 is passed for both the order attribute and the order type, where the ordered
                // overload passes the enum values as ints.
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.ResultSetData dataHolder =
                    service.select(sc.createCxt(), listContext.GetId(), -1, -1);
                return new DelegateBOResultSet(
                   sc,
                   this,
                   dataHolder.remoteRefId,
                   dataHolder.size,
                   MailingTemplateImpl.convert(sc, dataHolder.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public BOResultSet Select(ListContext listContext, Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute orderAttribute, Order orderType)
        {
            try
            {
                // The enum members are sent by their int values, so their numbering has to match
                // the service's.
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.ResultSetData dataHolder =
                    service.select(sc.createCxt(), listContext.GetId(), (int)orderAttribute,
                                   (int)orderType);
                return new DelegateBOResultSet(
                   sc,
                   this,
                   dataHolder.remoteRefId,
                   dataHolder.size,
                   MailingTemplateImpl.convert(sc, dataHolder.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public BusinessObject Get(int id)
        {
            try
            {
                // A null result from the service becomes DataException instead of being returned.
                Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate t =
                    MailingTemplateImpl.convert(sc, service.get(sc.createCxt(), id));
                if (t == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("mailing template deleted");
                }
                return t;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
        [ComVisibleAttribute(true)]
        public bool Remove(int id)
        {
            try
            {
                // The service's bool is returned as is; false also follows a SoapException handled
                // by sc.notify.
                return service.remove(sc.createCxt(), id);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return false;
            }
        }
        [ComVisibleAttribute(true)]
        public BOResultSet SelectAll()
        {
            try
            {
                // Passes 0 where Select passes the list context's id, and -1 for both ordering
                // arguments.
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.ResultSetData dataHolder =
                    service.select(sc.createCxt(), 0, -1, -1);
                return new DelegateBOResultSet(
                    sc,
                    this,
                    dataHolder.remoteRefId,
                    dataHolder.size,
                    MailingTemplateImpl.convert(sc, dataHolder.data));
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

    }
}
