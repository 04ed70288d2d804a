// Stands in for Dynamics CRM's web server, where the Silverlight client calls the organization service: serves an
// InMemoryOrganizationService as SOAP (basic HTTP) at http://127.0.0.1:{port}/{organization}/XRMServices/2011/Organization.svc/web.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using Microsoft.Xrm.Sdk;

namespace CrmStandIn
{
    public sealed class OrganizationServiceHost : IDisposable
    {
        readonly ServiceHost host;

        public OrganizationServiceHost(InMemoryOrganizationService service, int port)
        {
            host = new ServiceHost(service, new Uri($"http://127.0.0.1:{port}/{service.OrganizationName}/XRMServices/2011/Organization.svc/web"));
            host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.Single;   // one call at a time
            var endpoint = host.AddServiceEndpoint(typeof(IOrganizationService),
                new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max }, "");
            foreach (var operation in endpoint.Contract.Operations)
            {
                operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new SdkKnownTypes(operation));
            }
            host.Open();
        }

        public void Dispose() => host.Close();

        /// <summary>Mono applies neither the SDK's known-assembly behavior nor the operations' known types, so the SDK's
        /// data contracts (Execute's requests and responses among them) go to every serializer as known types.</summary>
        class SdkKnownTypes : DataContractSerializerOperationBehavior
        {
            static readonly Type[] Types = new[] { typeof(Entity), typeof(Microsoft.Crm.Sdk.Messages.WhoAmIRequest) }
                .SelectMany(t => t.Assembly.GetExportedTypes())
                .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && t.IsDefined(typeof(DataContractAttribute), false)).ToArray();

            public SdkKnownTypes(OperationDescription operation) : base(operation) { }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes) =>
                new DataContractSerializer(type, name, ns, knownTypes.Concat(Types));

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes) =>
                new DataContractSerializer(type, name, ns, knownTypes.Concat(Types));
        }
    }
}
