/*
 * Lists the three CRM installation types with explicit values 0 to 2.
 */
namespace Zaltetia.CRM.SynchronizationService.AppConfiguration
{
    public enum EInstallationType
    {
        OnPremise = 0,
        Online = 1,
        IFD = 2
    }
}
