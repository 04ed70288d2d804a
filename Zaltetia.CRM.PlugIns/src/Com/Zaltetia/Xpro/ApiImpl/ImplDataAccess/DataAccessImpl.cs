/*
 * Creates a new data-access object on each call, all of them built from the one SessionContext
 * passed to the constructor.
 */
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDataAccess
{
    class DataAccessImpl : DataAccess
    {
        private SessionContext sc;

        public DataAccessImpl(SessionContext sc)
        {
            this.sc = sc;
        }

        [ComVisible(true)]
        public ClickData GetClickData()
        {
            return new ClickDataImpl(sc);
        }

        [ComVisible(true)]
        public LinkData GetLinkData()
        {
            return new LinkDataImpl(sc, false);
        }

        /// <summary>
        /// Same as GetLinkData except that true is passed to LinkDataImpl.
        /// </summary>
        [ComVisible(true)]
        public LinkData getLinkDataWithNewLinkType()
        {
            return new LinkDataImpl(sc, true);
        }
    }
}
