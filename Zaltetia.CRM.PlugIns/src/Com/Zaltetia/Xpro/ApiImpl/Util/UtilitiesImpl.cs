/*
 * Implements Utilities by calling remote SOAP services through the shared SessionContext:
 * TellAFriend goes to the core service with the session id, and ExistsTestRecipient goes to the
 * mailing5 service with a context from sc.createCxt. A SoapException from either call is handed to
 * sc.notify rather than rethrown here.
 */
using Com.Zaltetia.Xpro.Api.Testprofiles;
using System;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Util;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api.DataAccess;

namespace Com.Zaltetia.Xpro.ApiImpl.Util
{
    /// <summary>
    /// Helper methods that are not directly bound to entities. For example an embedded "wizzard" in the API Gui
    /// is such a non entity based method.
    /// </summary>
    internal class UtilitiesImpl : Utilities
    {
        protected readonly SessionContext sc;
        
        public UtilitiesImpl(SessionContext sc)
        {
            this.sc = sc;
		}

        [ComVisibleAttribute(true)]
        public void TellAFriend(ListContext listContext, int mailingId, int recipientId, bool takeProfile, String email, String textIntro, String htmlIntro)
        {
            try
            {
                CoreServiceSoap service = (CoreServiceSoap)sc.getService("CoreService");
                IntHolder h = service.tellAFriend(sc.GetSessionId(), listContext.GetId(), mailingId, recipientId, takeProfile,
                    email, textIntro, htmlIntro);
                // A non-null excDesc marks a failed call: type -1 becomes
                // FeatureNotAvailableException, and any other type becomes TellAFriendException
                // carrying the server's type and message.
                if (h.excDesc != null)
                {
                    if (h.excDesc.type == -1)
                    {
                        throw new FeatureNotAvailableException("feature not enabled");
                    }
                    else
                    {
                        throw new TellAFriendException(h.excDesc.type, h.excDesc.msg);
                    }
                }
            }
            catch (SoapException exc)
            {
                sc.notify(exc);
            }
        }

        [ComVisibleAttribute(true)]
        public bool ExistsTestRecipient(int idToCheck)
        {
            try
            {
                Mailing5ServiceSoap mailing5 = (Mailing5ServiceSoap)sc.getService("Mailing5Service");
                return mailing5.existsTestRecipient(sc.createCxt(), idToCheck);
            }
            catch (SoapException exc)
            {
                sc.notify(exc);
            }
            // Reached only when the remote call threw a SoapException and sc.notify returned
            // without throwing, so false here stands for both a missing test recipient and a
            // failed call.
            return false;
        }
    }
}
