/*
 * Renders a mailing in two steps against the remote mailing service. Parse sends the mailing to
 * the server and keeps the remote reference it returns, then Build produces the content for one
 * recipient from that parsed state. The state field gates Build, which refuses to run unless the
 * last Parse reached PARSED_STATE. Close releases the remote reference, which the MailContent
 * objects returned by Build also hold for streaming attachments.
 */
namespace Com.Zaltetia.Xpro.ApiImpl.ImplMailing {

    using System;
    using System.Web.Services.Protocols;

    using Com.Zaltetia.Xpro.Api;
    using Com.Zaltetia.Xpro.Api.Mail;
    using Com.Zaltetia.Xpro.Apiservice.Mailing5;

    internal class MailingRendererImpl : MailingRenderer {

        protected  const int NOT_INITIALIZED_STATE = 0;

        protected  const int PARSE_FAILED_STATE = 1;

        protected const int PARSED_STATE = 2;

        protected  SessionContext sc;

        protected  RemoteRef remoteRef;

        protected  Mailing5ServiceSoap service;

        /// <summary>
        /// Starts at NOT_INITIALIZED_STATE. Only a parse whose result type is 1 sets PARSED_STATE,
        /// and result type 2 sets PARSE_FAILED_STATE.
        /// </summary>
        protected int state;

        public MailingRendererImpl(SessionContext sc) {
            this.sc = sc;
            service = (Mailing5ServiceSoap) sc.getService("Mailing5Service");
        }

        public void Parse(int mailingId, BuildMode buildMode) {
            try {
                // Reset first so that a failure anywhere below, including a SOAP fault, leaves
                // Build blocked rather than reusing an earlier successful parse.
                state = NOT_INITIALIZED_STATE;
                // Rejects any BuildMode value outside the five named cases before any remote call
                // is made.
                switch (buildMode) {
                    case Com.Zaltetia.Xpro.Api.Mail.BuildMode.NORMAL:
                        break;
                          
                    case Com.Zaltetia.Xpro.Api.Mail.BuildMode.ALTERNATIVEVIEW_INACTIVE:

                    case Com.Zaltetia.Xpro.Api.Mail.BuildMode.PREVIEW:

                    case Com.Zaltetia.Xpro.Api.Mail.BuildMode.VIEW:

                    case Com.Zaltetia.Xpro.Api.Mail.BuildMode.ARCHIVE:
                        break;

                    default:
                        throw new ArgumentException("illegal buildMode: " + buildMode);
                }
                ParseResult result = service.parseMail(sc.createCxt(), mailingId, (int) buildMode);
                // The reference is stored before the result type is checked, so Close can release
                // it even after a failed parse.
                this.remoteRef = sc.createRemoteRef(result.remoteRefId);
                switch (result.resultType) {
                    case 1 :
                        state = PARSED_STATE;
                        break;

                    case 2 :
                        state = PARSE_FAILED_STATE;
                        throw new ParseException(createMailErrors(result.errors));

                    case 3 :
                        throw new APIException("mailing not found: " + mailingId);

                    default :
                        throw new ArgumentException("illegal buildMode: " + buildMode);
                }
            }
            catch (SoapException e) {
                sc.notify(e);
            }
        }

        /// <summary>
        /// Delegates to the virtual overload, so a subclass override also applies to this call.
        /// </summary>
        public MailContent Build(int recipientId) {
            return Build(recipientId, (MailType) (-1));
        }

        public virtual MailContent Build(int recipientId, MailType preferredMailType) {
            try {
                if (state != PARSED_STATE) {
                    throw new APIException("the parsing must be successful");
                }
                // The build runs on the remote reference kept by Parse, not on the session, and
                // uses that reference's own context.
                BuildResult result = service.buildMail(this.remoteRef.createCxt(), this.remoteRef.refId(), recipientId, (int) preferredMailType);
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

        public void Close() {
            if (remoteRef == null) {
                return;
            }
            remoteRef.release(false);
        }

        protected RenderError createMailError(RenderErrorData data) {
            return new RenderError(data.errorType, data.mailPart, data.beginLine, data.endLine, data.beginColumn, data.endColumn, TConvert.convertArray(data.msgArgs));
        }

        /// <summary>
        /// Maps each error record to a RenderError in the same order. The array must not be null,
        /// and an empty array gives an empty result.
        /// </summary>
        protected RenderError[] createMailErrors(RenderErrorData[] datas) {
            RenderError[] err = new RenderError[datas.Length];
            for (int i = 0; i < err.Length; i++) {
                err[i] = createMailError(datas[i]);
            }
            return err;
        }
    }
}
