/*
 * Renders a mailing like MailingRendererImpl and shares its parse, state and close handling. It
 * builds each mail through the service's test-recipient build call instead of the normal one.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {
    using System.Web.Services.Protocols;

    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Mail;
    using Com.Zaltetia.Xpro.Apiservice.Mailing5;

    internal class MailingRendererTestRecipientImpl : MailingRendererImpl {

        public MailingRendererTestRecipientImpl(SessionContext sc) : base(sc) {
        }

        /// <summary>
        /// Keeps the base class rule that Parse must have succeeded first, and wraps the result in
        /// the same MailContentImpl.
        /// </summary>
        public override MailContent Build(int recipientId, MailType preferredMailType) {
            try {
                if (state != PARSED_STATE) {
                    throw new APIException("the parsing must be successful");
                }
                BuildResult result = service.buildMailForTestRecipient(this.remoteRef.createCxt(), this.remoteRef.refId(), recipientId, (int) preferredMailType);
                if (result.resultType == 2) {
                    throw new BuildException(result.errorEmail, createMailError(result.errors));
                }
                return new MailContentImpl(this.remoteRef, result);
            }
            catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }
    }
}
