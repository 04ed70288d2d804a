/*
 * A list context defined by a filter statement, made by ListContextManager.CreateFilterList; its
 * name and statement can be changed afterwards.
 */
namespace Com.Zaltetia.Xpro.Api.List
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public interface FilterListContext : ListContext, BusinessObject
    {
        [ComVisible(true)]
        void UpdateName(string name);

        [ComVisible(true)]
        string GetFilterStmt();

        [ComVisible(true)]
        void UpdateFilterStmt(string filterStmt);
    }

}
