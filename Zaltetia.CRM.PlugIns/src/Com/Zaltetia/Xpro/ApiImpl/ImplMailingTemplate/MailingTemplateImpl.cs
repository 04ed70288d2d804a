/*
 * Wraps a mailing template transfer object from the mailing template SOAP service as an API
 * MailingTemplate, exposing its name, HTML and plain text content, list context id and MIME type.
 * Setters record the attribute they touch through writeAccess before changing data. CommitUpdate
 * sends data with those flags to the service and takes back the service's copy, while Reload
 * replaces data with a fresh fetch by id; both clear the flags. The static convert methods build
 * instances from service data, and the lowercase update methods for list context and MIME type are
 * the ones the manager's CreateTemplate uses on a new template.
 */
using System.Runtime.InteropServices;
using MailingTemplate = Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailingTemplate
{

    /// <summary> Implementation of the MailingTemplate interface.
    /// </summary>
    internal class MailingTemplateImpl : MailingTemplate
    {
        /// <summary>
        /// Session used for the service lookup and for building each call context.
        /// </summary>
        protected SessionContext sc;
        protected Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData data;
        /// <summary>
        /// Changed-attribute flags indexed by the MailingTemplateAttribute value, created on the
        /// first update and reset to null after each commit or reload.
        /// </summary>
        protected bool[] changedAttrs = null;
        /// <summary>
        /// Array size for changedAttrs, covering attribute values 0 to 4; a larger value throws
        /// IndexOutOfRangeException in writeAccess.
        /// </summary>
        private const int MAX_ATTRIBUTES = 5;
        public MailingTemplateImpl(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData data)
        {
            this.sc = sc;
            this.data = data;
        }
        [ComVisibleAttribute(true)]
        public int GetId()
        {
            return data.id;
        }
        [ComVisibleAttribute(true)]
        public System.String GetName()
        {
            return TConvert.convert(data.name);
        }
        [ComVisibleAttribute(true)]
        public System.String GetHtmlTextContent()
        {
            return TConvert.convert(data.htmlTextContent);
        }
        [ComVisibleAttribute(true)]
        public int GetListContextId()
        {
            return data.listContextId;
        }
        [ComVisibleAttribute(true)]
        public Com.Zaltetia.Xpro.Api.MailingTemplate.MimeType GetMimeType()
        {
            // The stored int is cast without a check, so a number with no matching MimeType member
            // comes back as an unnamed enum value.
            return (Com.Zaltetia.Xpro.Api.MailingTemplate.MimeType)data.mimeType;
        }
        [ComVisibleAttribute(true)]
        public System.String GetPlainTextContent()
        {
            return TConvert.convert(data.plainTextContent);
        }
        [ComVisibleAttribute(true)]
        public void UpdateHtmlTextContent(System.String htmlTextContent)
        {
            // The flag is set before the field so that the commit includes this attribute.
            writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute.HTML_TEXT);
            data.htmlTextContent = TConvert.convert(htmlTextContent);
        }
        [ComVisibleAttribute(true)]
        public void UpdateName(System.String name)
        {
            writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute.NAME);
            data.name = TConvert.convert(name);
        }
        [ComVisibleAttribute(true)]
        public void UpdatePlainTextContent(System.String plainTextContent)
        {
            writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute.PLAIN_TEXT);
            data.plainTextContent = TConvert.convert(plainTextContent);
        }
        [ComVisibleAttribute(true)]
        public void  CommitUpdate()
        {
            try
            {
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap service = (Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap)sc.getService("MailingTemplateService");
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateDataHolder dataHolder =
                    service.update(sc.createCxt(), data, TConvert.convertArray(changedAttrs));
                // Errors come back inside the data holder rather than as a SOAP fault and are
                // rethrown as UpdateException; data and the flags then keep their values.
                if (dataHolder.excDesc != null)
                {
                    throw new Com.Zaltetia.Xpro.Api.UpdateException(
                        dataHolder.excDesc.type,
                        dataHolder.excDesc.source,
                        dataHolder.excDesc.msg);
                }
                // The returned copy replaces the local data and the flags are cleared before the
                // null check, so a null value raises DataException.
                data = dataHolder.value;
                changedAttrs = null;
                if (data == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("mailing template entry deleted");
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                // A SoapException from the lookup or the call is passed to sc.notify; if the call
                // failed, data and changedAttrs keep their earlier values.
                sc.notify(e);
            }
        }
        [ComVisibleAttribute(true)]
        public void Reload()
        {
            try
            {
                Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap service = (Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateServiceSoap)sc.getService("MailingTemplateService");
                // Uncommitted edits are lost, since data is replaced by the service's current copy
                // for the same id.
                data = service.get(sc.createCxt(), data.id);
                changedAttrs = null;
                if (data == null)
                {
                    throw new Com.Zaltetia.Xpro.Api.DataException("mailing template entry deleted");
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
            }
        }
        protected void  writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute attrIndex)
        {
            if (changedAttrs == null)
            {
                changedAttrs = new bool[MAX_ATTRIBUTES];
            }
            // Repeated updates of one attribute set the same flag again, so it is sent once.
            changedAttrs[(int)attrIndex] = true;
        }
        [ComVisibleAttribute(true)]
        public static Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate convert(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData data)
        {
            // Null maps to null, which the manager's Get turns into DataException.
            if (data == null)
            {
                return null;
            }
            else
            {
                return new MailingTemplateImpl(sc, data);
            }
        }
        [ComVisibleAttribute(true)]
        public static Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate[] convert(SessionContext sc, Com.Zaltetia.Xpro.Apiservice.MailingTemplate.MailingTemplateData[] data)
        {
            // Null or empty input gives an empty array; otherwise length and positions are kept,
            // e.g. two entries with the second null give one MailingTemplateImpl followed by null.
            if (data == null || data.Length == 0)
            {
                return new Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate[0];
            }
            else
            {
                Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate[] v = new Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplate[data.Length];
                for (int i = 0; i < v.Length; i++)
                {
                    if (data[i] != null)
                    {
                        v[i] = new MailingTemplateImpl(sc, data[i]);
                    }
                }
                return v;
            }
        }

        /// <summary>
        /// Same flag-then-assign order as the other setters; CreateTemplate calls it on a new
        /// template.
        /// </summary>
        [ComVisibleAttribute(true)]
        public void updateListContextId(int listContextId)
        {
            writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute.LIST_CONTEXT_ID);
            data.listContextId = listContextId;
        }
        /// <summary>
        /// Takes the MIME type as a plain int and stores it without a check; CreateTemplate passes
        /// the MimeType enum cast to int.
        /// </summary>
        [ComVisibleAttribute(true)]
        public void updateMimeType(int mimeType)
        {
            writeAccess(Com.Zaltetia.Xpro.Api.MailingTemplate.MailingTemplateAttribute.MIME_TYPE);
            data.mimeType = mimeType;
        }
    }
}
