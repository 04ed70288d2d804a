/*
 * Wraps the remote property service for one list context and turns its SOAP replies into
 * PropertyData, PropertyImpl objects and approval values. Each call sends the session id from the
 * session context, and most calls also send the list context id fixed at construction. A SOAP
 * fault is caught, handed to the session context's notify, and the method returns null. An error
 * reported inside a returned holder is rethrown as UpdateException or ArgumentException, which are
 * not SoapExceptions, so they pass the catch and reach the caller. PropertyImpl, PropertyResultSet
 * and PropertyFormatterImpl all route their server work back through one instance of this class.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Property;
using Com.Zaltetia.Xpro.Apiservice.Property;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Property
{
    /// <summary>
    /// Implementation of a property context
    /// </summary>
    internal class PropertyContext
    {
        /// <summary>
        /// session context
        /// </summary>
        private SessionContext sc;
        private PropertyServiceSoap service;
        /// <summary>
        /// Fixed for the life of this object and sent with findByName, selectAll, get and update;
        /// the two approval methods do not send it.
        /// </summary>
        private int listContextId;

        public PropertyContext(SessionContext sc, int listContextId)
        {
            this.sc = sc;
            this.listContextId = listContextId;
            // The proxy is looked up once by service name and cast, so a different type registered
            // under that name fails here at construction rather than on first use.
            service = (PropertyServiceSoap)sc.getService("PropertyService");
        }

        [ComVisible(true)]
        public PropertyData findByName(string propertyName)
        {
            try
            {
                // Returns whatever the service replies, which can be null, without wrapping it in
                // a PropertyImpl.
                return service.findByName(sc.GetSessionId(), listContextId, propertyName);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        [ComVisible(true)]
        public BOResultSet selectAll()
        {
            try
            {
                // The first page from selectAll is wrapped together with this context, so the
                // result set can convert later pages with the same convert method.
                return new PropertyResultSet(sc, service.selectAll(sc.GetSessionId(), listContextId), this);
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                sc.notify(ex);
                return null;
            }
        }

        [ComVisible(true)]
        public PropertyData get(int id)
        {
            try
            {
                return service.get(sc.GetSessionId(), listContextId, id);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        [ComVisible(true)]
        public PropertyData update(PropertyData upd, bool[] changedAttrs)
        {
            try
            {
                // The change flags go to the server alongside the record after conversion, so only
                // the attributes marked through writeAccess are meant to be taken from upd.
                PropertyDataHolder holder = service.update(sc.GetSessionId(), listContextId, upd, TConvert.convertArray(changedAttrs));
                // A non-null excDesc means the server rejected the update; its type, source and
                // message are carried into the thrown UpdateException.
                if (holder.excDesc != null)
                {
                    throw new UpdateException(holder.excDesc.type, holder.excDesc.source, holder.excDesc.msg);
                }
                return holder.value;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        [ComVisible(true)]
        public PropertyImpl[] convert(PropertyData[] datas)
        {
            // A null input yields an empty array rather than null. For example, three datas give
            // three PropertyImpl objects that all share this context.
            int size = (datas == null) ? 0 : datas.Length;
            PropertyImpl[] props = new PropertyImpl[size];
            for (int i = 0; i < size; i++)
            {
                props[i] = new PropertyImpl(this, datas[i]);
            }
            return props;
        }

        [ComVisible(true)]
        public ApprovalPropertyValue parseApprovalProperty(string internalValue)
        {
            try
            {
                ApprovalPropertyDataHolder intPropertyDataHolder = new ApprovalPropertyDataHolder();
                // The raw string is converted and wrapped in a holder before sending; the parsing
                // itself happens on the server.
                intPropertyDataHolder.value = TConvert.convert(internalValue);
                ApprovalPropertyData apd = service.parseApprovalProperty(sc.GetSessionId(), intPropertyDataHolder);
                // A server-side parse error comes back in excDesc and becomes an ArgumentException
                // carrying only its message.
                if (apd.excDesc != null)
                {
                    throw new System.ArgumentException(apd.excDesc.msg);
                }
                // The approval type and the two ids are copied from the reply into a new value
                // object.
                ApprovalPropertyValue approvalPropertyValue = new ApprovalPropertyValue(apd.approvalType, apd.id1, apd.id2);
                return approvalPropertyValue;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }

        [ComVisible(true)]
        public string createApprovalPropertyValue(ApprovalPropertyValue value)
        {
            try
            {
                // The approval type and the primary and secondary approver ids are sent as
                // separate arguments, with no list context id.
                InternalApprovalPropertyData propData = service.getInternalApprovalPropertyValue(sc.GetSessionId(),
                        value.getApprovalType(), value.getPrimaryApproverId(),
                        value.getSecondaryApproverId());

                if (propData.excDesc != null)
                {
                    throw new System.ArgumentException(propData.excDesc.msg);
                }
                // A missing internal value returns null before any conversion is attempted.
                if (propData.internalValue == null)
                {
                    return null;
                }
                return TConvert.convert(propData.internalValue);
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                sc.notify(e);
                return null;
            }
        }
    }
}
