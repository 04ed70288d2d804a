using Com.Zaltetia.Xpro.Apiservice.Core;
using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
	/// <summary>
	/// User-class which defines the login data of a user which has the API role.
	/// </summary>
    [ComVisibleAttribute(true)]
    public class User
    {
        /// <summary>
        /// Every getter reads from this object, so a null UserDTO makes each getter throw
        /// NullReferenceException.
        /// </summary>
        private UserDTO user;

        public User(UserDTO user) { this.user = user; }

        /// <summary>
        /// Returns the username.
        /// </summary>
        /// <returns>username</returns>
        [ComVisibleAttribute(true)]
        public String GetUsername()
        {
            return user.username;
        }

        /// <summary>
        /// Returns the email-address.
        /// </summary>
        /// <returns>email address</returns>
        [ComVisibleAttribute(true)]
        public String GetEMail()
        {
            return user.email;
        }

        /// <summary>
        /// Returns the real-name of the api user.
        /// </summary>
        /// <returns>Realname of user</returns>
        [ComVisibleAttribute(true)]
        public String GetRealName()
        {
            return user.realname;
        }

        /// <summary>
        /// Returns a description of this user.
        /// </summary>
        [ComVisibleAttribute(true)]
        public string GetDescription()
        {
            return user.description;
        }

        /// <summary>
        /// Returns the creation date of this user.
        /// </summary>
        /// <returns>creationDate</returns>
        [ComVisibleAttribute(true)]
        public DateTime GetCreationDate()
        {
            // Passes creationdate through unchanged, with no time zone conversion.
            return user.creationdate;
        }
    }
}
