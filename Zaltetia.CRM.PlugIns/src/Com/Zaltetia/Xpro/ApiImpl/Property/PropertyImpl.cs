/*
 * Holds one PropertyData record as a business object. It reads the id, name and value locally and
 * records which attributes were changed. UpdateInternalValue marks the value as changed.
 * CommitUpdate sends the record and its change flags through the shared PropertyContext and
 * replaces the record with the server's reply, and Reload refetches the record by id. Both clear
 * the flags and throw DataException when the context returns null.
 */
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Property;
using Com.Zaltetia.Xpro.Apiservice.Property;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Property
{
    /// <summary>
    /// Implementation of a property
    /// </summary>
    internal class PropertyImpl : Com.Zaltetia.Xpro.Api.Property.Property, BusinessObject
    {
        /// <summary>
        /// Length of the change-flag array; a PropertyAttribute whose integer value is 2 or more
        /// would fall outside it in writeAccess.
        /// </summary>
        private const int MAX_ATTRIBUTES = 2;
        private PropertyData data;
        /// <summary>
        /// Null until the first write, and reset to null after every reload or commit.
        /// </summary>
        private bool[] changedAttrs;
        private PropertyContext context;

        public PropertyImpl(PropertyContext context, PropertyData data)
        {
            this.context = context;
            this.data = data;
        }

        [ComVisible(true)]
        public int GetId()
        {
            return data.id;
        }

        [ComVisible(true)]
        public string GetName()
        {
            return data.name;
        }

        [ComVisible(true)]
        public string GetInternalValue()
        {
            return TConvert.convert(data.value);
        }

        [ComVisible(true)]
        public void UpdateInternalValue(string value)
        {
            writeAccess(PropertyAttribute.VALUE);
            // The flag is set before the value is replaced, and the new value stays local until
            // CommitUpdate.
            data.value = TConvert.convert(value);
        }

        [ComVisible(true)]
        public void Reload()
        {
            int id = data.id;
            data = context.get(id);
            // The flags are cleared before the null check, so pending changes are dropped even
            // when the reload fails.
            changedAttrs = null;
            if (data == null)
            {
                throw new DataException(id);
            }
        }

        [ComVisible(true)]
        public void CommitUpdate()
        {
            // The id is saved first because data is overwritten by the context's result, which is
            // null after a SOAP fault.
            int id = data.id;
            data = context.update(data, changedAttrs);
            changedAttrs = null;
            if (data == null)
            {
                throw new DataException(id);
            }
        }

        [ComVisible(true)]
        public PropertyFormatter getFormatter()
        {
            return new PropertyFormatterImpl(context);
        }

        /// <summary>
        /// Notify write access to an attribute.
        /// </summary>
        /// <param name="attrIndex">index of the attribute</param>
        protected void writeAccess(PropertyAttribute attrIndex)
        {
            if (changedAttrs == null)
            {
                // Created on the first write, so a property that was never changed carries no flag
                // array.
                changedAttrs = new bool[MAX_ATTRIBUTES];
            }
            changedAttrs[(int) attrIndex] = true;
        }
    }
}
