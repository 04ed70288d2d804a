using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Apiservice;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Base of the client objects that stand for a server-side object: it holds the object's
    /// RemoteRef and forwards session id, context, fault reporting and release to it.
    /// </summary>
    internal class RemoteObject
    {
        private readonly RemoteRef remoteRef;

        public RemoteObject(SessionContext sc, string remoteRefId)
        {
            remoteRef = sc.createRemoteRef(remoteRefId);
        }

        public RemoteRef _remoteRef() { return remoteRef; }

        public string _sessionId() { return remoteRef.GetSessionId(); }

        public string _refId() { return remoteRef.refId(); }

        public SessionCxt _createCxt() { return remoteRef.createCxt(); }

        public void _notify(SoapException x) { remoteRef.notify(x); }

        public void _release(bool immediate) { remoteRef.release(immediate); }
    }
}
