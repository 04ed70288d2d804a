/*
 * Declares internal session plumbing. A SessionContext gives the session id, SOAP client services
 * by key, integer properties by key and a sink for SoapException, and it creates RemoteRef handles
 * from ids. Each RemoteRef is itself a SessionContext, with a ref id and a release state.
 */
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal interface RemoteRef : SessionContext
    {
        [ComVisible(true)]
        string refId();
        [ComVisible(true)]
        void release(bool immediate);
        [ComVisible(true)]
        bool isReleased();
    }

    internal interface SessionContext
    {
        [ComVisible(true)]
        string GetSessionId();
        [ComVisible(true)]
        RemoteRef createRemoteRef(string remoteRefId);
        [ComVisible(true)]
        Com.Zaltetia.Xpro.Apiservice.SessionCxt createCxt();
        [ComVisible(true)]
        System.Web.Services.Protocols.SoapHttpClientProtocol getService(object key);
        [ComVisible(true)]
        int getIntProperty(object key);
        [ComVisible(true)]
        void notify(System.Web.Services.Protocols.SoapException x);
    }
}
