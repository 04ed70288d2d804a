/*
 * A stored filter: a statement with a name, the id of its owning list context and a creation time,
 * where only the name and statement can be changed.
 */
namespace Com.Zaltetia.Xpro.Api.Filter
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public interface Filter : BusinessObject
    {
        [ComVisible(true)]
        string GetName();
        [ComVisible(true)]
        void UpdateName(string name);
        [ComVisible(true)]
        string GetStatement();
        [ComVisible(true)]
        void UpdateStatement(string stmt);
        [ComVisible(true)]
        int GetListContextId();
        [ComVisible(true)]
        TDatetime GetCreationDatetime();
    }
}
