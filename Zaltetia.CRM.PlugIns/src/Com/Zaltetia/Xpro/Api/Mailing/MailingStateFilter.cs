namespace Com.Zaltetia.Xpro.Api.Mailing {
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class MailingStateFilter {
        /// <summary>
        /// Shortcut for retrieving all mailings, no matter what state.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(true)]
        public const int ALL = 0XFFFF;
    }
}
