// Stands in for the Dynamics CRM plug-in pipeline (a host program that can't be had): the execution context, the service
// provider with the organization-service factory and the tracing service, and the core operation after a pre-operation step.
using System;
using Microsoft.Xrm.Sdk;

namespace CrmStandIn
{
    public class PluginExecutionContext : IPluginExecutionContext
    {
        public int Stage { get; set; } = 20;   // pre-operation
        public IPluginExecutionContext ParentContext { get; set; }
        public int Mode { get; set; }
        public int IsolationMode { get; set; }
        public int Depth { get; set; } = 1;
        public string MessageName { get; set; }
        public string PrimaryEntityName { get; set; }
        public Guid? RequestId { get; set; }
        public string SecondaryEntityName { get; set; } = "none";
        public ParameterCollection InputParameters { get; set; } = new ParameterCollection();
        public ParameterCollection OutputParameters { get; set; } = new ParameterCollection();
        public ParameterCollection SharedVariables { get; set; } = new ParameterCollection();
        public Guid UserId { get; set; }
        public Guid InitiatingUserId { get; set; }
        public Guid BusinessUnitId { get; set; }
        public Guid OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public Guid PrimaryEntityId { get; set; }
        public EntityImageCollection PreEntityImages { get; set; } = new EntityImageCollection();
        public EntityImageCollection PostEntityImages { get; set; } = new EntityImageCollection();
        public EntityReference OwningExtension { get; set; }
        public Guid CorrelationId { get; set; } = Guid.NewGuid();
        public bool IsExecutingOffline { get; set; }
        public bool IsOfflinePlayback { get; set; }
        public bool IsInTransaction { get; set; } = true;
        public Guid OperationId { get; set; }
        public DateTime OperationCreatedOn { get; set; } = DateTime.UtcNow;
    }

    public class PluginServiceProvider : IServiceProvider, IOrganizationServiceFactory, ITracingService
    {
        readonly IPluginExecutionContext context;
        readonly IOrganizationService service;

        public PluginServiceProvider(IPluginExecutionContext context, IOrganizationService service)
        {
            this.context = context;
            this.service = service;
        }

        public object GetService(Type serviceType) =>
            serviceType == typeof(IPluginExecutionContext) ? context
            : serviceType == typeof(IOrganizationServiceFactory) || serviceType == typeof(ITracingService) ? this : (object)null;

        public IOrganizationService CreateOrganizationService(Guid? userId) => service;

        public void Trace(string format, params object[] args) => Console.WriteLine(args.Length == 0 ? format : string.Format(format, args));
    }

    public static class PluginPipeline
    {
        /// <summary>
        /// Runs a plug-in registered pre-operation on message for target, as CRM does: the context (message, primary entity,
        /// Target, organization name and user from the store, depth 1), Execute, then the core Create or Update with the Target
        /// as the plug-in left it. A Create target without an id gets a new one first. An exception from Execute stops
        /// before the core operation.
        /// </summary>
        public static PluginExecutionContext Run(IPlugin plugin, InMemoryOrganizationService store, string message, Entity target)
        {
            if (message == "Create" && target.Id == Guid.Empty) target.Id = Guid.NewGuid();
            var context = new PluginExecutionContext
            {
                MessageName = message, PrimaryEntityName = target.LogicalName, PrimaryEntityId = target.Id,
                OrganizationName = store.OrganizationName, UserId = store.UserId, InitiatingUserId = store.UserId
            };
            context.InputParameters["Target"] = target;
            plugin.Execute(new PluginServiceProvider(context, store));
            if (message == "Create") store.Create(target);
            else if (message == "Update") store.Update(target);
            return context;
        }
    }
}
