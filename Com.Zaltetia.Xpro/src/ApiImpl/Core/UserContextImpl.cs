/*
 * Caches the session user's rights from the CoreService, loading them on the first HasUserRight
 * call and again on each Refresh. WhoAmI queries the server every time and is not cached. SOAP
 * failures are handed to the session context's notify.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Core;
namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
	
	/// <summary>implementation of user context class as defined by zaltetia pro api spec.</summary>
	internal class UserContextImpl : UserContext
	{
        protected readonly SessionContext sc;
		
        protected System.Collections.ArrayList userRightSet;
        protected System.DateTime refreshTimestamp;
		
		/// <param name="sc">session context for this user context
		/// </param>
		public UserContextImpl(SessionContext sc)
		{
			this.sc = sc;
		}

		
		public  bool HasUserRight(System.String userRight)
		{
			if (userRightSet == null)
			{
				Refresh();
			}
			return userRightSet.Contains(userRight);
		}


        public void Refresh()
        {
            try
            {
                CoreServiceSoap service = ((CoreServiceSoap)sc.getService("CoreService"));
                System.String[] result = TConvert.convertArray(service.getUserRights(sc.GetSessionId()));
                // Taken only after the service call succeeds; until then GetLastRefresh returns
                // DateTime's default value.
                refreshTimestamp = DateTime.Now;
                System.Collections.ArrayList tmp = new System.Collections.ArrayList();
                for (int i = 0; i < result.Length; i++)
                {
                    tmp.Add(result[i]);
                }
                // The new list replaces the old one only once fully built, so a refresh that fails
                // keeps the previous rights.
                userRightSet = tmp;
            }
            catch (SoapException x)
            {
                sc.notify(x);
            }
        }


        public DateTime GetLastRefresh()
        {
            return refreshTimestamp;
        }
		
		
		/// <seealso cref="Com.Zaltetia.Xpro.Api.UserContext.WhoAmI"> 
		/// </seealso>
		public  Com.Zaltetia.Xpro.Api.User WhoAmI()
		{
			try
			{
				CoreServiceSoap service = ((CoreServiceSoap) sc.getService("CoreService"));
				UserDTO resultData = service.whoAmI(sc.GetSessionId());
				return new Com.Zaltetia.Xpro.Api.User(resultData);
			}
			catch (SoapException x)
			{
				sc.notify(x);
				// Null is returned only if notify returns without throwing.
				return null;
			}
		}
	}
}
