/*
 * Handle to one server-side object, identified by remoteRefId and bound to the AbstractSession
 * that created it. Release clears the id, after which refId throws, while the session-level calls
 * check only whether that session is closed. createRemoteRef makes sibling handles on the same
 * session. The finalizer releases a handle that is still unreleased, with immediate set to false.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice;
using System.Web.Services.Protocols;

namespace Com.Zaltetia.Xpro.ApiImpl
{
	internal class RemoteRefImpl:RemoteRef, SessionContext
	{
		protected string remoteRefId;

        protected AbstractSession s;

		public RemoteRefImpl(AbstractSession s, String remoteRefId)
		{
			this.s = s;
			this.remoteRefId = remoteRefId;
		}

        public String refId()
		{
			if (remoteRefId == null) 
			{
				throw new APIException("Remote ref is released");
			}
			return remoteRefId;
		}

        public String GetSessionId()
		{
			if (s.sessionClosed) 
			{
				throw new APIException("Illegal session state: session is closed");
			}
			return s.sessionId;
		}

        public SessionCxt createCxt() 
		{
			if (s.sessionClosed) 
			{
				throw new APIException("Illegal session state: session is closed");
			}
			return new SessionCxt(s.sessionId, s.fetchReleasedRemoteRefs());
		}

        /// <summary>
        /// Idempotent: later calls return at once because remoteRefId is already null, so the
        /// session is asked to release each id only once through this handle.
        /// </summary>
        public void release(bool immediate)
		{
			if (remoteRefId == null) 
			{
				return;
			}

			s.releaseRemoteRef(remoteRefId, immediate);
			remoteRefId = null;
		}

        public bool isReleased()
		{
			return remoteRefId == null;
		}

        public RemoteRef createRemoteRef(String remoteRefId)
		{
			return new RemoteRefImpl(s, remoteRefId);
		}

        public int getIntProperty(Object key)
		{
			return s.getIntProperty(key);
		}

        public SoapHttpClientProtocol getService(Object key)
		{
			return s.getService(key);
		}

        public void notify(SoapException x) 
		{
			s.notify(x);
		}

        ~RemoteRefImpl()
		{
			release(false);
		}
	}
}
