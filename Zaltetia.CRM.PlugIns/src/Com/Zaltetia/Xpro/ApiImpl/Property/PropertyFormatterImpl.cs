/*
 * Exposes a PropertyContext's approval-value conversions through the PropertyFormatter interface,
 * passing each request on to the context after a name check for parsing.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Property;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Property
{
    /// <summary>
    /// Implementation of the formatter.
    /// </summary>
    internal class PropertyFormatterImpl : PropertyFormatter
    {
        private PropertyContext context;

        public PropertyFormatterImpl(PropertyContext context)
        {
            this.context = context;
        }

        [ComVisible(true)]
        public string createApprovalPropertyValue(ApprovalPropertyValue value)
        {
            return context.createApprovalPropertyValue(value);
        }

        [ComVisible(true)]
        public ApprovalPropertyValue parseApprovalPropertyValue(Com.Zaltetia.Xpro.Api.Property.Property property)
        {
            // Only a property whose name is exactly ApprovalActive, compared case-sensitively, is
            // accepted; any other name, including null, throws before the server is called.
            if(!("ApprovalActive".Equals(property.GetName())))
            {
                throw new System.ArgumentException("wrong property");
            }
            // The internal value string is read from the property and parsed on the server through
            // the context.
            return context.parseApprovalProperty(property.GetInternalValue());
        }
    }
}
