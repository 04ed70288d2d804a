/*
 * Exposes a remote session to COM callers by holding a Session made through the static
 * Session.CreateRemoteSession and forwarding every overridden member to it. A caller must first
 * call one of the CreateRemoteSession overloads. Until then, and again after Close, every
 * forwarding member throws LoginException with Reason.SYSTEM_EXCEPTION. setProxy works the other
 * way round: it is allowed only while no session is held, and it changes the process-wide default
 * web proxy, so it must come before CreateRemoteSession. The only state is the actSession field,
 * and no lock guards it.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api.Recipient;
using Com.Zaltetia.Xpro.Api.Reporting;
using Com.Zaltetia.Xpro.Api.Mailing;
using Com.Zaltetia.Xpro.Api.Subscription;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.Api.Resource;
using Com.Zaltetia.Xpro.Api.Action;
using Com.Zaltetia.Xpro.Api.Blacklist;
using Com.Zaltetia.Xpro.Api.Filter;
using Com.Zaltetia.Xpro.Api.Textmodule;
using Com.Zaltetia.Xpro.Api.MailingTemplate;
using Com.Zaltetia.Xpro.Api.Bounce;
using Com.Zaltetia.Xpro.Api.DataAccess;
using Com.Zaltetia.Xpro.Api.DesignTemplate;
using Com.Zaltetia.Xpro.Api.Util;
using Com.Zaltetia.Xpro.Api.Approval;
using Com.Zaltetia.Xpro.Api.Testprofiles;
using Com.Zaltetia.Xpro.Api.Plugin;



namespace Com.Zaltetia.Xpro.Api
{
    [ComVisible(true)]
    public class COMSession : Session
    {
        /// <summary>
        /// The wrapped session. It is null before the first CreateRemoteSession call and after
        /// Close, and every forwarding member tests it before use.
        /// </summary>
        private Session actSession;
        
        /// <summary>
        /// Instance entry point over the static factory, passing false for pwdEncrypted. A second
        /// call replaces actSession with the new session, and this method does not close the one it
        /// held before.
        /// </summary>
        [ComVisible(true)]
        public void CreateRemoteSession(String applicationUrl, String username, String password)
        {
            actSession=Session.CreateRemoteSession(applicationUrl, username, password,false);
        }

        /// <summary>
        /// Same as the shorter overload, but passes the caller's pwdEncrypted flag through
        /// unchanged.
        /// </summary>
        [ComVisible(true)]
        public void CreateRemoteSession(String applicationUrl, String username, String password, bool pwdEncrypted)
        {
            actSession = Session.CreateRemoteSession(applicationUrl, username, password, pwdEncrypted);
        }

        /// <summary>
        /// Sets System.Net.WebRequest.DefaultWebProxy for the whole process, not just for this
        /// object, so any other code that relies on the default proxy is affected too.
        /// </summary>
        [ComVisible(true)]
        public void setProxy(string url)
        {
            // Throws NotSupportedException while a session is held. The order that works is Close,
            // then setProxy, then CreateRemoteSession.
            if (actSession != null)
            {
                throw new NotSupportedException("Session is open! Close Session and than use this method!");
            }
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(url);
        }


        /// <summary>
        /// Pattern shared by all the members below: throw LoginException when no session is held,
        /// otherwise return whatever the wrapped session returns. Nothing is cached, so each call
        /// reaches actSession again.
        /// </summary>
        [ComVisible(true)]
        public override RecipientContext CreateRecipientContext()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.CreateRecipientContext();
        }

        [ComVisible(true)]
        public override ListContextManager GetListContextManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetListContextManager();
        }

        [ComVisible(true)]
        public override AttributeManager GetAttributeManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetAttributeManager();
        }

        [ComVisible(true)]
        public override ReportEngine GetReportEngine()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetReportEngine();
        }

        /// <summary>
        /// Like the other getters, this returns the wrapped session's object directly. A later
        /// Close nulls only actSession and does not touch objects already returned.
        /// </summary>
        [ComVisible(true)]
        public override MailingManager GetMailingManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetMailingManager();
        }

        [ComVisible(true)]
        public override SubscriptionManager GetSubscriptionManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetSubscriptionManager();
        }

        [ComVisible(true)]
        public override ResourceManager GetResourceManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetResourceManager();
        }

        [ComVisible(true)]
        public override BlacklistManager GetBlacklistManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetBlacklistManager();
        }

        [ComVisible(true)]
        public override FilterManager GetFilterManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetFilterManager();
        }

        [ComVisible(true)]
        public override ActionManager GetActionManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetActionManager();
        }

        [ComVisible(true)]
        public override TextmoduleManager GetTextmoduleManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetTextmoduleManager();
        }

        [ComVisible(true)]
        public override MailingTemplateManager GetMailingTemplateManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetMailingTemplateManager();
        }

        [ComVisible(true)]
        public override BounceManager GetBounceManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetBounceManager();
        }

        [ComVisible(true)]
        public override DesignCollectionManager GetDesignCollectionManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetDesignCollectionManager();
        }

        [ComVisible(true)]
        public override TemporaryMailSender GetTemporaryMailSender()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetTemporaryMailSender();
        }

        [ComVisible(true)]
        public override Utilities GetUtilities()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetUtilities();
        }

        /// <summary>
        /// DataAccess.DataAccess is written with its namespace because, inside
        /// Com.Zaltetia.Xpro.Api, the bare name DataAccess resolves to the imported namespace of
        /// the same name.
        /// </summary>
        [ComVisible(true)]
        public override DataAccess.DataAccess GetDataAccess()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetDataAccess();
        }

        [ComVisible(true)]
        public override UserContext GetUserContext()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetUserContext();
        }

        /// <summary>
        /// Also guarded: asking for the id before CreateRemoteSession throws LoginException instead
        /// of returning null.
        /// </summary>
        [ComVisible(true)]
        public override String GetSessionId()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetSessionId();
        }

        /// <summary>
        /// Closing with no session throws rather than doing nothing, so a second Close in a row
        /// fails.
        /// </summary>
        [ComVisible(true)]
        public override void Close()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            actSession.Close();
            // Clearing the field after the wrapped Close returns lets setProxy and
            // CreateRemoteSession be used again. If actSession.Close throws, the field keeps its
            // value and the wrapper still counts as open.
            actSession = null;
        }

        [ComVisible(true)]
        public override ServerTime GetServerTime()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetServerTime();
        }

        [ComVisible(true)]
        public override ApproverManager GetApproverManager()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetApproverManager();
        }

        [ComVisible(true)]
        public override PluginStore GetPluginStore()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.GetPluginStore();
        }

        /// <summary>
        /// The last forwarder uses the same guard, so it too needs CreateRemoteSession first.
        /// </summary>
        [ComVisible(true)]
        public override TestRecipientContext CreateTestRecipientContext()
        {
            if (actSession == null) throw new LoginException(LoginException.Reason.SYSTEM_EXCEPTION, "Use CreateRemoteSession method first!");
            return actSession.CreateTestRecipientContext();
        }
    }
}
