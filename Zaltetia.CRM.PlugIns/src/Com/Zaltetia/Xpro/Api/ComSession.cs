/*
 * Exposes a Session to COM clients by wrapping a second Session obtained from
 * Session.CreateRemoteSession and forwarding each overridden member to it. The wrapped session
 * lives in actSession, which is the only state here. The CreateRemoteSession overloads fill it and
 * Close clears it. Every forwarding member checks it first and throws LoginException with reason
 * SYSTEM_EXCEPTION while it is null. The call order is an optional setProxy, then
 * CreateRemoteSession, then any getters, then Close; after Close the same object can be opened
 * again with CreateRemoteSession.
 */
using Com.Zaltetia.Xpro.Api.Action;
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// Subclasses Session so this object can be handed out wherever a Session is expected, but the
    /// overrides below never call base members; every answer comes from actSession.
    /// </summary>
    [ComVisibleAttribute(true)]
	public class COMSession : Session
	{
	    /// <summary>
	    /// Holds the live remote session; it is null before the first CreateRemoteSession call and
	    /// again after Close, and that is the condition each guard below tests.
	    /// </summary>
	    private Session actSession;

        [ComVisibleAttribute(true)]
        public void CreateRemoteSession(String applicationUrl, String username, String password)
        {
            // Passes false for pwdEncrypted, so the password goes on with the flag off; the result
            // replaces whatever actSession held before.
            actSession = Session.CreateRemoteSession(applicationUrl, username, password, false);
        }

        /// <summary>
        /// COM interop exports overloaded methods under decorated names, so COM callers reach this
        /// four-argument form under a suffixed name such as CreateRemoteSession_2 rather than by
        /// argument count.
        /// </summary>
        [ComVisibleAttribute(true)]
        public void CreateRemoteSession(String applicationUrl, String username, String password, bool pwdEncrypted)
        {
            // Forwards pwdEncrypted unchanged; how the flag is interpreted is decided inside
            // Session.CreateRemoteSession.
            actSession = Session.CreateRemoteSession(applicationUrl, username, password, pwdEncrypted);
        }

        [ComVisibleAttribute(true)]
        public void setProxy(String url)
        {
            // Allowed only while actSession is null, that is before CreateRemoteSession or after
            // Close; otherwise NotSupportedException is thrown and the proxy is left as it was.
            if (actSession != null)
                throw new System.NotSupportedException("Session is open! Close Session and than use this method!");

            // WebRequest.DefaultWebProxy is process-wide, so this proxy applies to every
            // WebRequest in the process that does not set its own proxy, not only to this
            // session's calls.
            WebRequest.DefaultWebProxy = new WebProxy(url);
        } 

        [ComVisibleAttribute(true)]
        public override Recipient.RecipientContext CreateRecipientContext() 
        {
            // Same guard as in every forwarding member: a null actSession means no session was
            // created or it was closed, and the caller gets a LoginException with reason
            // SYSTEM_EXCEPTION instead of a NullReferenceException.
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            // Returns whatever the wrapped session creates; this wrapper adds no caching, so each
            // call yields exactly what actSession.CreateRecipientContext yields.
            return actSession.CreateRecipientContext();
        }
        [ComVisibleAttribute(true)]
        public override Com.Zaltetia.Xpro.Api.List.ListContextManager GetListContextManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetListContextManager();
        }
        [ComVisibleAttribute(true)]
        public override Recipient.AttributeManager GetAttributeManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetAttributeManager();
        }
        [ComVisibleAttribute(true)]
        public override Com.Zaltetia.Xpro.Api.Reporting.ReportEngine GetReportEngine() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetReportEngine();
        }
        [ComVisibleAttribute(true)]
        public override Com.Zaltetia.Xpro.Api.Mailing.MailingManager GetMailingManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetMailingManager();
        }
        [ComVisibleAttribute(true)]
        public override Subscription.SubscriptionManager GetSubscriptionManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetSubscriptionManager();
        }
        [ComVisibleAttribute(true)]
        public override Resource.ResourceManager GetResourceManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetResourceManager();
        }
        [ComVisibleAttribute(true)]
        public override Blacklist.BlacklistManager GetBlacklistManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetBlacklistManager();
        }
        [ComVisibleAttribute(true)]
        public override Filter.FilterManager GetFilterManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetFilterManager();
        }
        [ComVisibleAttribute(true)]
        public override ActionManager GetActionManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetActionManager();
        }
        [ComVisibleAttribute(true)]
        public override Textmodule.TextmoduleManager GetTextmoduleManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetTextmoduleManager();
        }
        [ComVisibleAttribute(true)]
        public override MailingTemplate.MailingTemplateManager GetMailingTemplateManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetMailingTemplateManager();
        }
        [ComVisibleAttribute(true)]
        public override Bounce.BounceManager GetBounceManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetBounceManager();
        }
        [ComVisibleAttribute(true)]
        public override DesignTemplate.DesignCollectionManager GetDesignCollectionManager() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetDesignCollectionManager();
        }
        [ComVisibleAttribute(true)]
        public override Util.TemporaryMailSender GetTemporaryMailSender() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetTemporaryMailSender();
        }
        [ComVisibleAttribute(true)]
        public override Util.Utilities GetUtilities() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetUtilities();
        }
        [ComVisibleAttribute(true)]
        public override DataAccess.DataAccess GetDataAccess() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetDataAccess();
        }
        [ComVisibleAttribute(true)]
        public override UserContext GetUserContext() 
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetUserContext();
        }

        /// <summary>
        /// Reports the wrapped session's id, so after Close and a fresh CreateRemoteSession it
        /// reports whatever the new session returns.
        /// </summary>
        [ComVisibleAttribute(true)]
        public override String GetSessionId()
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetSessionId();
        }

        [ComVisibleAttribute(true)]
        public override void Close()
        {
            // Closing without an open session also throws, so a second Close in a row fails with
            // LoginException.
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            actSession.Close();
            // The reference is cleared only after actSession.Close returns; if that call throws,
            // this line is skipped, actSession stays set, and the forwarding members keep
            // delegating to the old session.
            actSession = null;
        }

        [ComVisibleAttribute(true)]
        public override ServerTime GetServerTime()
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetServerTime();
        }

        [ComVisibleAttribute(true)]
        public override Approval.ApproverManager GetApproverManager()
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetApproverManager();
        }

        [ComVisibleAttribute(true)]
        public override Api.Plugin.PluginStore GetPluginStore()
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetPluginStore();
        }

        [ComVisibleAttribute(true)]
        public override Testprofiles.TestRecipientContext CreateTestRecipientContext()
        {
            if (actSession == null)
                throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.CreateTestRecipientContext();
        }
    }
}
