using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Action
{
    /// <summary>
    /// Contains constants for all possible event types.
    /// </summary>
    [ComVisible(true)]
    public enum EventType
    {
        /// <summary>A link in a mail has been clicked</summary>
        [ComVisible(true)]
        CLICK = 1,

        /// <summary>A newsletter has been sent</summary>
        [ComVisible(true)]
        NEWSLETTER_SENT = 10,

        /// <summary>A single mail has been sent</summary>
        [ComVisible(true)]
        SINGLE_MAIL_SENT = 11,

        /// <summary>A hard bounce</summary>
        [ComVisible(true)]
        HARD_BOUNCE = 20,

        /// <summary>A soft bounce</summary>
        [ComVisible(true)]
        SOFT_BOUNCE = 21,

        /// <summary>An unknown bounce</summary>
        [ComVisible(true)]
        UNKNOWN_BOUNCE = 22,

        /// <summary>An auto-responder bounce</summary>
        [ComVisible(true)]
        AUTO_RESPONDER_BOUNCE = 23,

        /// <summary>An auto-responder reply</summary>
        [ComVisible(true)]
        AUTO_RESPONDER_REPLY = 30,

        /// <summary>A flame mail</summary>
        [ComVisible(true)]
        FLAME_REPLY = 31,

        /// <summary>An unknown reply</summary>
        [ComVisible(true)]
        UNKNOWN_REPLY = 32,

        /// <summary>A subscription</summary>
        [ComVisible(true)]
        SUBSCRIBE = 40,

        /// <summary>An unsubscription</summary>
        [ComVisible(true)]
        UNSUBSCRIBE = 41
    }
}
