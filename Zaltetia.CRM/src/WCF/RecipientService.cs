/*
 * Receives a ZaltetiaRequest over WCF, attaches a logger to it, decrypts the two passwords in its
 * configuration in place and then runs it, returning the response it produces. Any exception is
 * logged as full text and rethrown to the caller. The known-type attributes let the listed request
 * subclasses be serialized where a ZaltetiaRequest is declared. Both loggers come from virtual
 * factory methods that a subclass can override.
 */
using System;
using Zaltetia.CRM.SynchronizationService.Logic.Classes;
using Zaltetia.CRM.SynchronizationService.Logic.Interfaces;
using Zaltetia.CRM.SynchronizationService.WCF;
using Zaltetia.CRM.SynchronizationService.WinService;

namespace Zaltetia.CRM.WCF
{
    /// <summary>
    /// Implementation of the IRecipientService interface.
    /// </summary>    
    [System.Runtime.Serialization.KnownType(typeof (DeleteMarketingListRequest))]
    [System.ServiceModel.ServiceKnownType(typeof (SynchronizeRecipientsRequest))]
    public class RecipientService : IRecipientService
    {
        private readonly ILogProvider logger;

        public RecipientService()
        {
            // This virtual call runs any override before a derived class's constructor body, so an
            // override must not rely on fields that body sets.
            logger = CreateLogProvider();
        }

        #region Implementation of IRecipientService

        /// <summary>
        /// Executes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The result of the request</returns>
        public ZaltetiaResponse Execute(ZaltetiaRequest request)
        {
            try
            {
                logger.DebugFormat("Executing {0}", request.GetType().Name);
                // The request gets its own logger named after Log4NetLogProvider, so its messages
                // are kept apart from this service's logger.
                request.LogProvider = CreateRequestLogProvider();

                //Decrypt the password
                request.Configuration.ZaltetiaPassword = Cryptography.Decrypt(request.Configuration.ZaltetiaPassword);
                // Decryption overwrites the configuration values, so the request runs with
                // plain-text passwords.
                request.Configuration.ProxyPassword = Cryptography.Decrypt(request.Configuration.ProxyPassword);

                return request.Exceute();
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }
                
        #endregion Implementation of IRecipientService

        #region Protected helper methods

        protected virtual ILogProvider CreateRequestLogProvider()
        {
            return new Log4NetLogProvider();
        }

        protected virtual ILogProvider CreateLogProvider()
        {
            return new Log4NetLogProvider(typeof(RecipientService));
        }

        #endregion
    }
}
