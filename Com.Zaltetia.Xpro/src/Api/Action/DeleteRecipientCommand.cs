namespace Com.Zaltetia.Xpro.Api.Action
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Command that deletes the recipient from the recipient list; it carries no parameters.
    /// </summary>
    [ComVisible(true)]
    public interface DeleteRecipientCommand : Command
    {
    }
}
