/*
 * Answers user-right checks and identity lookups for one session by calling CoreService through
 * the SessionContext. HasUserRight loads the rights list through Refresh on first use and
 * afterwards checks only the cached list, so server-side changes show up only after another
 * Refresh. SOAP faults are passed to sc.notify rather than thrown.
 */
using System;
using Com.Zaltetia.Xpro.Apiservice;
using System.Collections;
using Com.Zaltetia.Xpro.Apiservice.Core;
using Com.Zaltetia.Xpro.Apiservice.Recipient;
using System.Runtime.InteropServices;

using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{

internal class UserContextImpl : UserContext
{
    #region fields

    protected readonly SessionContext sc;
    protected ArrayList userRightSet;
    /// <summary>
    /// Keeps the default DateTime until the first successful Refresh.
    /// </summary>
    protected DateTime refreshTimestamp;
    #endregion
    #region initialization

    public UserContextImpl(SessionContext sc)
    {
        this.sc = sc;
    }
    #endregion
    #region methods defined in UserContext

    [ComVisibleAttribute(true)]
    public bool HasUserRight(string userRight)
    {
        if (userRightSet == null) {
            Refresh();
        }
        return userRightSet.Contains(userRight);
    }
    [ComVisibleAttribute(true)]
    public void Refresh()
    {
        try {
            CoreServiceSoap service = (CoreServiceSoap)sc.getService("CoreService");

            string[] userRightStringSet = TConvert.convertArray(service.getUserRights(sc.GetSessionId()));
            // Set only after getUserRights returns, so a failed refresh leaves the previous
            // timestamp.
            refreshTimestamp = System.DateTime.Now;

            ArrayList res = new ArrayList();
            for (int i = 0; i < userRightStringSet.Length; i++)
            {
                res.Add(userRightStringSet[i]);
            }
            
            // The list is swapped in whole after being built, so a SOAP fault keeps the previously
            // loaded rights.
            userRightSet = res;
        }
        catch (System.Web.Services.Protocols.SoapException ex) {
            sc.notify(ex);
        }
    }
    [ComVisibleAttribute(true)]
    public DateTime GetLastRefresh()
    {
        return refreshTimestamp;
    }
    [ComVisibleAttribute(true)]
    public User WhoAmI()
    {
        try {
            CoreServiceSoap service = (CoreServiceSoap)sc.getService("CoreService");
            // Calls the server on each invocation; nothing is cached.
            UserDTO userDTO = service.whoAmI(sc.GetSessionId());            
            Com.Zaltetia.Xpro.Api.User u = 
                    new Com.Zaltetia.Xpro.Api.User(userDTO);
                    
            return u;
        }
        catch (System.Web.Services.Protocols.SoapException ex) {
            sc.notify(ex);
            // Null is the result whenever the server call fails, after the fault has been passed
            // to the session context.
            return null;
        }        
    }    

    #endregion
}
}
