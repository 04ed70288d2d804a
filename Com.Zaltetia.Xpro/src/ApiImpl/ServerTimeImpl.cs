/*
 * Value holder for the server clock: a date, a GMT offset, a DST offset and a time zone id, all
 * set in the constructor and returned unchanged.
 */
using System;
using Com.Zaltetia.Xpro.Api;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    internal class ServerTimeImpl  : ServerTime 
    {
        DateTime date;
        int gmt = 0;
        int dst = 0;
        string timezone = null;

        public ServerTimeImpl(DateTime date,int gmt, int dst, string timezone)
        {
            this.date = date;
            this.gmt = gmt;
            this.dst = dst;
            this.timezone = timezone;
        }

        /// <summary>
        /// Wraps the stored DateTime in a new TDatetime on every call.
        /// </summary>
        public TDatetime GetDatetime()
        {
            return new TDatetime(this.date);
        }

        public int GetGMTOffset()
        {
            return gmt;
        }

        public int GetDSTOffset()
        {
            return dst;
        }

        public String GetTimezoneId()
        {
            return timezone;
        }

    }
}
