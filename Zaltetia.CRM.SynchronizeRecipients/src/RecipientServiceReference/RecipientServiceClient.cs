// The client side of the RecipientService. Its data contracts (ZaltetiaRequest and the requests and
// responses, Configuration, FieldMapping, MarketingList, Recipient, RecipientType, FieldType, VallaVoFault)
// are the service's own, from Zaltetia.CRM.SynchronizationService; they are imported here for the whole
// client in place of generated copies. The library comes in under an alias because its early-bound class
// Zaltetia.CRM.inx_zaltetiafieldmapping would otherwise hide QueryHelpers.inx_zaltetiafieldmapping.
extern alias SyncService;
global using SyncService::Zaltetia.CRM.SynchronizationService.Logic.Classes;
global using SyncService::Zaltetia.CRM.SynchronizationService.WCF;

using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;

namespace Zaltetia.CRM.SynchronizeRecipients.RecipientServiceReference
{
    /// <summary>
    /// IRecipientService in its asynchronous form; name and namespace are the service's, so the
    /// action is "http://apiservice.example/IRecipientService/Execute".
    /// </summary>
    [ServiceContract(Name = "IRecipientService", Namespace = "http://apiservice.example")]
    public interface IRecipientService
    {
        [OperationContract(AsyncPattern = true), FaultContract(typeof(VallaVoFault))]
        IAsyncResult BeginExecute(ZaltetiaRequest request, AsyncCallback callback, object asyncState);

        ZaltetiaResponse EndExecute(IAsyncResult result);
    }

    public class RecipientServiceClient : ClientBase<IRecipientService>
    {
        public RecipientServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>Raised with the response, or with the error (a fault carries the server's message).</summary>
        public event EventHandler<ExecuteCompletedEventArgs> ExecuteCompleted;

        public void ExecuteAsync(ZaltetiaRequest request, object userState)
        {
            InvokeAsync((inValues, callback, asyncState) => Channel.BeginExecute((ZaltetiaRequest)inValues[0], callback, asyncState),
                new object[] { request },
                result => new object[] { Channel.EndExecute(result) },
                state =>
                {
                    var e = (InvokeAsyncCompletedEventArgs)state;
                    ExecuteCompleted?.Invoke(this, new ExecuteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
                },
                userState);
        }
    }

    public class ExecuteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        public ExecuteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <summary>Throws the call's error, if any.</summary>
        public ZaltetiaResponse Result
        {
            get
            {
                RaiseExceptionIfNecessary();
                return (ZaltetiaResponse)results[0];
            }
        }
    }

    public static class RecipientServiceClientWrapper
    {
        /// <summary>
        /// A client of the configuration's RecipientService address (basic HTTP). A report request
        /// may wait on the platform for up to 30 minutes, hence the long timeouts.
        /// </summary>
        public static RecipientServiceClient CreateRecipientServiceClient(Configuration configuration)
        {
            var binding = new BasicHttpBinding
            {
                MaxReceivedMessageSize = int.MaxValue,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max,
                SendTimeout = TimeSpan.FromMinutes(35),
                ReceiveTimeout = TimeSpan.FromMinutes(35)
            };
            return new RecipientServiceClient(binding, new EndpointAddress(configuration.RecipientServiceEndpointAddress));
        }
    }
}
