namespace Zaltetia.CRM.SynchronizationService.Logic.Classes
{
    public static class CrmConstants
    {
        /// <summary>
        /// leadsourcecode of a lead created from a web registration.
        /// </summary>
        public enum CrmLeadSource
        {
            ZaltetiaWebRegistration = 121550000
        }
    }
}
