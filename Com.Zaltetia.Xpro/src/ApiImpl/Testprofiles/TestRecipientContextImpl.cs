/*
 * Looks up test recipient rows of a list on the server. Each Select overload funnels into find,
 * which sends the session id, the remote ref id of the recipient context rc, the list id and the
 * filter arguments. Both find and CreateRowSet wrap the returned RowSetData in a
 * TestRecipientRowSetImpl together with sc and rc, and SOAP faults go to sc.notify and yield null.
 */
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api.Filter;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Testprofiles;
using Com.Zaltetia.Xpro.Apiservice.Testprofiles;

namespace Com.Zaltetia.Xpro.ApiImpl.Testprofiles
{
    /// <summary>
    /// Selects the test recipients (test profiles) of a list. It works on a recipient context
    /// fetched from the test recipient service, whose attributes describe the rows.
    /// </summary>
    internal class TestRecipientContextImpl : TestRecipientContext
    {
        protected SessionContext sc;

        protected RecipientContext rc;

        protected TestrecipientServiceSoap service;

        public TestRecipientContextImpl(SessionContext sc, RecipientContext rc)
        {
            this.sc = sc;
            this.rc = rc;
            service = (TestrecipientServiceSoap) sc.getService("TestrecipientService");
        }

        public TestRecipientRowSet Select(ListContext list) { return find(list, null, null); }

        public TestRecipientRowSet Select(ListContext list, string additionalFilter) { return find(list, null, additionalFilter); }

        public TestRecipientRowSet Select(ListContext list, Filter filter) { return find(list, filter, null); }

        public TestRecipientRowSet Select(ListContext list, Filter filter, string additionalFilter) { return find(list, filter, additionalFilter); }

        public TestRecipientRowSet CreateRowSet(ListContext list)
        {
            try {
                // rc must be a RemoteObject, because its remote ref id tells the service which
                // recipient context to use; any other implementation throws InvalidCastException
                // here.
                return new TestRecipientRowSetImpl(sc, rc, service.createRowSet(sc.GetSessionId(), ((RemoteObject) rc)._refId(), list.GetId()));
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        /// <summary>0 stands for "no filter", and a null statement is sent as an empty string.</summary>
        protected TestRecipientRowSet find(ListContext list, Filter filter, string filterStmt)
        {
            try {
                RowSetData rowSet = service.find(sc.GetSessionId(), ((RemoteObject) rc)._refId(), list.GetId(),
                    filter != null ? filter.GetId() : 0, filterStmt ?? "");
                return new TestRecipientRowSetImpl(sc, rc, rowSet);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public void Close()
        {
            // Closing the test recipient context closes the recipient context it was built on.
            rc.Close();
        }
    }
}
