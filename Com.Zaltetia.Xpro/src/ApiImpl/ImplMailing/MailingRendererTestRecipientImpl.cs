/*
 * Renders mailings for test recipients. It inherits parsing, the state check and Close from
 * MailingRendererImpl and overrides only Build, which calls buildMailForTestRecipient instead of
 * buildMail with the same arguments and the same error handling.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mail;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing
{	
	internal class MailingRendererTestRecipientImpl: MailingRendererImpl {

		public MailingRendererTestRecipientImpl(SessionContext sc) : base(sc) {}

		public override MailContent Build(int recipientId, MailType preferredMailType)
		{
			try {
				if(state != PARSED_STATE) {
					throw new APIException("the parsing must be successful");
				}
				BuildResult result = service.buildMailForTestRecipient(remoteRef.createCxt(), remoteRef.refId(),recipientId,(int)preferredMailType);
				if(result.resultType == 2)
				{
					throw new BuildException(result.errorEmail, createMailError(result.errors));
				}
				return new MailContentImpl(remoteRef, result);
			}
			catch (SoapException ex)
			{
				sc.notify(ex);
				return null;
			}
		}
	}
}
