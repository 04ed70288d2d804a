using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api.Property
{
    /// <summary>Constants for the well known properties.</summary>
    [ComVisible(true)]
    public class PropertyNames
    {
        /// <summary>
        /// <br />The locale that is used for formating attributes and operations.<br />
        /// <br />For example: <code>en_GB</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string FORMAT_LOCALE = "listFormatLocale";

        /// <summary>
        /// <br />The number of digits after the decimal point.<br />
        /// <br />For example: <code>2</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string FORMAT_FRACTION_DIGITS = "floatDecimalPlacesProperty";

        /// <summary>
        /// <br />The character used to separate the digit before and after the decimal point.<br />
        /// <br />For example: <code>.</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string FORMAT_SEPERATOR = "floatDecimalSeperatorProperty";

        /// <summary>
        /// <br />The maximum number of characters per line for mails without HTML.<br />
        /// <br />For example: <code>78</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string FORMAT_LINEBREAK = "editor-max-columns";

        /// <summary>
        /// <br />The encoding used for sending mailings.<br />
        /// <br />For example: <code>ISO-8859-1</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string MAIL_ENCODING = "charset";

        /// <summary>
        /// <br />The configured mail format choice strategy.<br />
        /// <br />For example:&nbsp;<code>"EmailFormat[2|8|text/plain|text/html|multipart|multipart]"</code>&nbsp;<br />
        /// For constructing the properties value following static methods exist:
        /// <ul>
        ///     <li>FormatChoicePropertyFormatter.formatMailinChoice()</li>
        ///     <li>FormatChoicePropertyFormatter.formatFixedChoice()</li>
        ///     <li>FormatChoicePropertyFormatter.formatAttributeChoice()</li>
        /// </ul>
        /// For converting the properties value into an object following class exists:
        /// <ul>
        ///     <li>FormatChoicePropertyFormatter</li>
        /// </ul>
        /// </summary>
        [ComVisible(true)] public const string MAIL_FORMAT_CHOICE = "email-format";

        /// <summary>
        /// <br />The standard mail sender address used for sending mailings and directmails.<br />
        /// <br />For example: <code>sender@company.com</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string MAIL_SENDER_ADDRESS = "sender-address";

        /// <summary>
        /// <br />The email address to enter as a reply address.<br />
        /// </summary>
        [ComVisible(true)] public const string MAIL_REPLY_ADDRESS = "reply-address";

        /// <summary>
        /// <br />The mail sender address used for sending system mails.<br />
        /// <br />For example: <code>sender@company.com</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string SYSTEM_MAIL_SENDER_ADDRESS = "SystemSenderEmail";

        /// <summary>
        /// <br />The server name using for generating mailing links.<br />
        /// <br />For example: <code>server.company.com</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string SERVER_NAME = "RedirectServerHostName";

        /// <summary>
        /// <br />The server port using for generating mailing links.<br />
        /// <br />For example: <code>80</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string SERVER_PORT = "RedirectServerHostPort";

        /// <summary>
        /// <br />The mail sending speed in mail per hour.<br />
        /// <br />For example: <code>500</code><br /> <br />
        /// </summary>
        [ComVisible(true)] public const string SENDING_MAILS_PER_HOUR = "sendrate";

        /// <summary>
        /// <br />
        /// Indicates whether or not the HTML newsletters sent during preview shall be shown on the screen directly or
        /// returned within an InputStream object instead<br />
        /// <br />For example: Boolean.TRUE.toString()<br /> <br />
        /// </summary>
        [ComVisible(true)] public const string HTML_PREVIEW = "html-preview";

        /// <summary>
        /// <br />Specifies the email address used to send test mails for SingleMailings
        /// when clicking on the 'Test' button during SingleMailing edit.<br />
        /// </summary>
        [ComVisible(true)] public const string MAIL_TEST_ADDRESS = "test-recipient";

        /// <summary>
        /// <br />
        /// Defines the hardbounce threshold. A recipient's attribute hardbounce is incremented if he was
        /// not available or was identified as spam when a mailing was sent.
        /// When the hardbounce value is larger than this threshold value, the recipient's state
        /// is set to 'inactivated'<br />
        /// </summary>
        [ComVisible(true)] public const string HARDBOUNCE_THRESHOLD = "HardbounceThreshold";

        /// <summary>Specifies whether the hardbounce handling is active or not.</summary>
        [ComVisible(true)] public const string HARDBOUNCE_ACTIVE = "HardbounceActive";

        /// <summary>Specifies the active status of mailing approving.</summary>
        [ComVisible(true)] public const string APPROVAL_ACTIVE = "ApprovalActive";

        /// <summary>
        /// <br />
        /// The whole url used to redirect user to the server part of zaltetia pro.
        /// This means no mail tracking location is involved although it has
        /// to be send from within Zaltetia pro's server side where the servers
        /// local IP can look differently from the accessible url.
        /// However, this redirection is not part of a redirected link
        /// and a mail tracking is performed.<br />
        /// </summary>
        /// <seealso cref="TRACKING_PROXY">
        /// </seealso>
        /// <seealso cref="LINK_URL">
        /// </seealso>
        [ComVisible(true)] public const string SERVER_URL = "RedirectServerUrl";

        /// <summary>
        /// <br />
        /// The url prefix used to construct a url for a mail tracking link in mailings.<br />
        /// </summary>
        /// <seealso cref="SERVER_URL">
        /// </seealso>
        /// <seealso cref="TRACKING_PROXY">
        /// </seealso>
        [ComVisible(true)] public const string LINK_URL = "RedirectLinkUrl";

        /// <summary>
        /// <br />
        /// The tracking proxy URL is used to redirect a tracking link's url within
        /// a mailing to a local identicated by the geo ip.<br />
        /// </summary>
        [ComVisible(true)] public const string TRACKING_PROXY = "TrackingProxy";
    }
}
