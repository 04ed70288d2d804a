/*
 * An exception with no members of its own; its constructor only hands the message string to
 * System.Exception.
 */
namespace Com.Zaltetia.Xpro.Api.Mailing {
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class SendException : System.Exception {
        public SendException(string msg) : 
                base(msg) {
        }
    }
}
