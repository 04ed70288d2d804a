using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Apiservice.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Recipient
{
    /// <summary>
    /// Creates, renames and removes recipient attributes through the core service. A recipient
    /// context fetched before a change does not see it; a new context must be created.
    /// </summary>
    internal class AttributeManagerImpl : AttributeManager
    {
        protected SessionContext sc;

        protected CoreServiceSoap service;

        public AttributeManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            service = (CoreServiceSoap) sc.getService("CoreService");
        }

        /// <summary>Returns the id of the new attribute; a rejected name gives a NameException.</summary>
        public int Create(string attributeName, DataType dataType, int maxStringLenth)
        {
            try {
                IntHolder h = service.createAttribute(sc.GetSessionId(), attributeName, (int) dataType, maxStringLenth);
                if (h.excDesc != null)
                    throw new NameException(h.excDesc.type, h.excDesc.msg);
                return h.value;
            } catch (SoapException e) {
                sc.notify(e);
                return 0;
            }
        }

        public bool Rename(Attr attribute, string attributeName)
        {
            try {
                BoolHolder h = service.renameAttribute(sc.GetSessionId(), attribute.GetId(), attributeName);
                if (h.excDesc != null)
                    throw new NameException(h.excDesc.type, h.excDesc.msg);
                return h.value;
            } catch (SoapException e) {
                sc.notify(e);
                return false;
            }
        }

        public bool Remove(Attr attribute)
        {
            try {
                return service.removeAttribute(sc.GetSessionId(), attribute.GetId());
            } catch (SoapException e) {
                sc.notify(e);
                return false;
            }
        }
    }
}
