/*
 * Without explicit values the members take 0, 1 and 2 in declaration order, so reordering them
 * changes their integers.
 */
namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public enum BounceCategory
    {
        CATEGORY_HARD_BOUNCE,
        CATEGORY_SOFT_BOUNCE,
        CATEGORY_UNKNOWN_BOUNCE
    }
}
