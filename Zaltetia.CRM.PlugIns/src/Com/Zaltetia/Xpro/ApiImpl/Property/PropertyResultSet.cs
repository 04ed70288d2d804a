/*
 * Serves pages of PropertyImpl objects from a server-side property result set. The first page
 * comes with the selectAll reply, and later pages are fetched through the property service and
 * converted by the shared context.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Property;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Property
{
    internal class PropertyResultSet : AbstractBOResultSet
    {
        protected PropertyServiceSoap service;
        protected PropertyContext context;

        public PropertyResultSet(SessionContext sc, ResultSetData resultSet, PropertyContext context)
            : base(sc, resultSet.remoteRefId, resultSet.size, context.convert(resultSet.data))
        {
            this.context = context;
            service = (PropertyServiceSoap)sc.getService("PropertyService");
        }

        /// <summary>
        /// Returns -1 without calling the server.
        /// </summary>
        protected override int removeBOs(TInteger[] indexRanges)
        {
            return -1; // operation not supported
        }

        protected override BusinessObject[] fetchBOs(int index, int direction)
        {
            // Fetched PropertyData arrays pass through the context's convert, so a null reply
            // becomes an empty array.
            return context.convert(service.fetch(_sessionId(), _refId(), index, direction));
        }
    }
}
