/*
 * Read-only view over a UserDTO: each getter returns one field of the wrapped DTO as it is, with
 * no copying or conversion.
 */
using System;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Apiservice.Core;

namespace Com.Zaltetia.Xpro.Api
{
    [ComVisible(true)]
    public class User
    {
        private UserDTO user;

        /// <summary>
        /// The DTO is not checked for null, so with a null DTO every getter throws
        /// NullReferenceException.
        /// </summary>
        public User(UserDTO user)
        {
            this.user = user;
        }

        public String GetUsername()
        {
            return user.username;
        }

        public String GetEMail()
        {
            return user.email;
        }

        public String GetRealName()
        {
            return user.realname;
        }

        public String GetDescription()
        {
            return user.description;
        }

        public DateTime GetCreationDate()
        {
            return user.creationdate;
        }
    }
}
