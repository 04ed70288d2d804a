/*
 * Renders a mailing in two steps against the remote Mailing5Service. Parse accepts one of five
 * build modes, has the server parse the mailing and keeps a remote reference to the parsed result.
 * Build then renders that result for single recipients through the reference. The state field
 * links the two steps: only result type 1 sets PARSED_STATE, and Build throws in any other state.
 * Close releases the remote reference, and a SoapException is passed to the session context.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.Mail;
using Com.Zaltetia.Xpro.ApiImpl.Log;

using Com.Zaltetia.Xpro.Api.Event;
using Com.Zaltetia.Xpro.Api.Log;
using Com.Zaltetia.Xpro.ApiImpl.List;
using Com.Zaltetia.Xpro.ApiImpl.Processing;

using Log = Com.Zaltetia.Xpro.Api.Log.Log;
using System.Web.Services.Protocols;
using ZaltetiaHessian.Xpro.Http;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing
{
	
	internal class MailingRendererImpl: MailingRenderer {
		protected const  int NOT_INITIALIZED_STATE = 0;
		protected const  int PARSE_FAILED_STATE = 1;
		protected const int PARSED_STATE = 2;
		protected SessionContext sc;
		protected RemoteRef remoteRef;
		protected Mailing5ServiceSoap service;
		protected int state;

		
		public MailingRendererImpl(SessionContext sc){
			this.sc = sc;
			service = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
		}
	        
	  
		
		public void  Parse(int mailingId, BuildMode buildMode)
		{
			try {
				// The state is reset first, so a parse that fails or raises a SoapException leaves
				// Build refusing to run instead of using an earlier result.
				state = NOT_INITIALIZED_STATE;
				switch(buildMode) {
					case Com.Zaltetia.Xpro.Api.Mail.BuildMode.NORMAL:
					case Com.Zaltetia.Xpro.Api.Mail.BuildMode.PREVIEW:
					case Com.Zaltetia.Xpro.Api.Mail.BuildMode.VIEW:				  			
					case Com.Zaltetia.Xpro.Api.Mail.BuildMode.ALTERNATIVEVIEW_INACTIVE:
					case Com.Zaltetia.Xpro.Api.Mail.BuildMode.ARCHIVE:
						break;
					default:
						throw new System.ArgumentException("illegal buildMode: " + buildMode);
					}

				ParseResult result = service.parseMail(sc.createCxt(), mailingId, (int)buildMode);
				// The reference is stored before the result type is checked, so Close can release
				// it even after a failed parse or a missing mailing.
				remoteRef = sc.createRemoteRef(result.remoteRefId);
				switch(result.resultType) {
					case 1:
						state = PARSED_STATE;
						return;
					case 2:
						state = PARSE_FAILED_STATE;
						// Every server error is converted to a RenderError, and all of them are
						// thrown together in one ParseException.
						throw new ParseException(createMailErrors(result.errors));
					case 3:
						throw new APIException("mailing not found: " + mailingId);
					default:
						throw new System.ArgumentException("illegal buildMode: " + buildMode);
				}
			} catch(SoapException ex)	{
				sc.notify(ex);
			}
		}

		public MailContent Build(int recipientId)
		{
			return Build(recipientId, MailType.UNDETERMINED);
		}
	  
		public virtual MailContent Build(int recipientId, MailType preferredMailType)
		{
			try {
				if(state != PARSED_STATE) {
					throw new APIException("the parsing must be successful");
				}
				// Uses the context and id of the parse's remote reference rather than a fresh
				// session context.
				BuildResult result = service.buildMail(remoteRef.createCxt(), remoteRef.refId(),recipientId,(int)preferredMailType);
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
	  
		public void  Close()
		{
			if (remoteRef != null)
			{
				remoteRef.release(false);
			}
		}

		protected RenderError createMailError(RenderErrorData data)
		{
			return new RenderError(
									data.errorType,
									data.mailPart,
									data.beginLine,
									data.endLine,
									data.beginColumn,
									data.endColumn,
									TConvert.convertArray(data.msgArgs));
		}

		protected RenderError [] createMailErrors(RenderErrorData [] datas)
      {
	        // Each RenderErrorData becomes one RenderError at the same index.
	        RenderError [] errors = new RenderError[datas.Length];
	        for (int i = 0; i < errors.Length; i++)
	        {
	                errors[i] = createMailError(datas[i]);
	        }
	        return errors;
        }
  }
    
}
