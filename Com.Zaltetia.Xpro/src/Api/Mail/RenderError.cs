namespace Com.Zaltetia.Xpro.Api.Mail
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One error the server reported while parsing or building a mailing: its type, the mail part
    /// and the text position it was found at, and the arguments of its message.
    /// </summary>
    [ComVisible(true)]
    public class RenderError
    {
        private readonly int errorType, mailPart, beginLine, endLine, beginColumn, endColumn;
        private readonly string[] msgArgs;

        public RenderError(int errorType, int mailPart, int beginLine, int endLine, int beginColumn, int endColumn, string[] msgArgs)
        {
            this.errorType = errorType;
            this.mailPart = mailPart;
            this.beginLine = beginLine;
            this.endLine = endLine;
            this.beginColumn = beginColumn;
            this.endColumn = endColumn;
            this.msgArgs = msgArgs;
        }

        public int GetErrorType() { return errorType; }
        public int GetMailPart() { return mailPart; }
        public int GetBeginLine() { return beginLine; }
        public int GetEndLine() { return endLine; }
        public int GetBeginColumn() { return beginColumn; }
        public int GetEndColumn() { return endColumn; }
        public string[] GetMsgArgs() { return msgArgs; }

        public override string ToString()
        {
            return "error " + errorType + " in part " + mailPart + " at " + beginLine + ":" + beginColumn + "-" + endLine + ":" + endColumn
                + (msgArgs == null ? "" : " (" + string.Join(", ", msgArgs) + ")");
        }
    }

    /// <summary>Thrown by MailingRenderer.Parse when the mailing has parse errors.</summary>
    [ComVisible(true)]
    public class ParseException : APIException
    {
        private readonly RenderError[] errors;

        public ParseException(RenderError[] errors) : base("mailing has " + errors.Length + " parse error(s): " + string.Join<RenderError>("; ", errors))
        {
            this.errors = errors;
        }

        public RenderError[] GetErrors() { return errors; }
    }

    /// <summary>Thrown by MailingRenderer.Build when the mail cannot be built for the recipient.</summary>
    [ComVisible(true)]
    public class BuildException : APIException
    {
        private readonly string errorEmail;
        private readonly RenderError error;

        public BuildException(string errorEmail, RenderError error) : base("mail for " + errorEmail + " cannot be built: " + error)
        {
            this.errorEmail = errorEmail;
            this.error = error;
        }

        public string GetErrorEmail() { return errorEmail; }

        public RenderError GetError() { return error; }
    }
}
