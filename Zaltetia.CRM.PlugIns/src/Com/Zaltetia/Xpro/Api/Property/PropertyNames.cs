/*
 * Holds string constants that name settings, each marked ComVisible so that COM clients can use
 * the same key strings as .NET callers. The identifiers often differ from the strings they hold,
 * so callers depend on the string value and not on the identifier. Because these are const fields,
 * their values are compiled into any assembly that uses them, and changing a value only reaches
 * those callers once they are rebuilt.
 */
using System.Runtime.InteropServices;
namespace Com.Zaltetia.Xpro.Api.Property
{
    [ComVisible (true)]
    public class PropertyNames
    {
        [ComVisible (true)]
        public const string FORMAT_LOCALE = "listFormatLocale";

        [ComVisible (true)]
        public const string FORMAT_FRACTION_DIGITS = "floatDecimalPlacesProperty";

        /// <summary>
        /// The key string is spelled exactly as it appears here, so any change to it changes which
        /// key is used.
        /// </summary>
        [ComVisible (true)]
        public const string FORMAT_SEPERATOR = "floatDecimalSeperatorProperty";

        /// <summary>
        /// The identifier speaks of line breaks, but the key it holds is "editor-max-columns".
        /// </summary>
        [ComVisible (true)]
        public const string FORMAT_LINEBREAK = "editor-max-columns";

        [ComVisible (true)]
        public const string MAIL_ENCODING = "charset";

        [ComVisible (true)]
        public const string MAIL_FORMAT_CHOICE = "email-format";

        [ComVisible (true)]
        public const string MAIL_SENDER_ADDRESS = "sender-address";

        [ComVisible (true)]
        public const string MAIL_REPLY_ADDRESS = "reply-address";

        [ComVisible (true)]
        public const string SYSTEM_MAIL_SENDER_ADDRESS = "SystemSenderEmail";

        /// <summary>
        /// SERVER_NAME and SERVER_PORT hold separate keys for host name and port, and SERVER_URL
        /// and LINK_URL below hold further "Redirect" keys.
        /// </summary>
        [ComVisible (true)]
        public const string SERVER_NAME = "RedirectServerHostName";

        [ComVisible (true)]
        public const string SERVER_PORT = "RedirectServerHostPort";

        /// <summary>
        /// The key is "sendrate", even though the identifier counts mails per hour.
        /// </summary>
        [ComVisible (true)]
        public const string SENDING_MAILS_PER_HOUR = "sendrate";

        [ComVisible (true)]
        public const string HTML_PREVIEW = "html-preview";

        [ComVisible (true)]
        public const string MAIL_TEST_ADDRESS = "test-recipient";

        [ComVisible (true)]
        public const string HARDBOUNCE_THRESHOLD = "HardbounceThreshold";

        [ComVisible (true)]
        public const string HARDBOUNCE_ACTIVE = "HardbounceActive";

        [ComVisible (true)]
        public const string APPROVAL_ACTIVE = "ApprovalActive";

        [ComVisible (true)]
        public const string SERVER_URL = "RedirectServerUrl";

        [ComVisible (true)]
        public const string LINK_URL = "RedirectLinkUrl";

        [ComVisible (true)]
        public const string TRACKING_PROXY = "TrackingProxy";
    }

}
