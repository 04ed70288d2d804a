namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    /// <summary>
    /// No explicit values, so reordering members changes their numbers.
    /// </summary>
    public enum BounceCategory
    {
        CATEGORY_HARD_BOUNCE,
        CATEGORY_SOFT_BOUNCE,
        CATEGORY_UNKNOWN_BOUNCE
    }
}
