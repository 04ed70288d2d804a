namespace Zaltetia.CRM.SynchronizeRecipients.HandledExceptions
{
    using System;

    /// <summary>
    /// Handled exception for a missing (active) Zaltetia configuration.
    /// </summary>
    public class ZaltetiaConfigurationNotFoundException : HandledException
    {
        public ZaltetiaConfigurationNotFoundException()
            : base("Zaltetia configuration not found.")
        {
        }
    }
}
