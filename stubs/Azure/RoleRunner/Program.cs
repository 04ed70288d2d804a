// Stands in for the Windows Azure fabric's part in running a role (a host that can't be had): loads the role's settings from a
// file, creates the role from its assembly, calls OnStart() then Run(). For a web role (settings ServiceType/ServicePort) it also
// does IIS's part: hosts the service with BasicHttpBinding on 127.0.0.1, and registers the role's trace listener (TraceListener).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using Microsoft.WindowsAzure.ServiceRuntime;
using Mono.Unix;
using Mono.Unix.Native;

public static class RoleRunner
{
    public static IDictionary<string, string> Settings { get; private set; }

    static int Main(string[] args)
    {
        if (args.Length < 3)
        {
            Console.Error.WriteLine("usage: RoleRunner.exe <settings file> <role assembly> <role type> [local resource root]");
            return 2;
        }
        var role = Start(args[0], args[1], args[2], args.Length > 3 ? args[3] : Path.Combine(Path.GetTempPath(), "azure-local"));
        var host = Host(role);
        if (host != null) Console.WriteLine("RoleRunner: " + host.Description.ServiceType + " listening on " + host.BaseAddresses[0]);
        var stop = new ManualResetEvent(false);
        new Thread(() => { role.Run(); Console.WriteLine("RoleRunner: Run returned"); stop.Set(); }) { IsBackground = true }.Start();
        new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
        new Thread(() => { UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) }); stop.Set(); }) { IsBackground = true }.Start();
        stop.WaitOne();
        host?.Close();
        return 0;
    }

    /// <summary>Settings (one name=value a line, # comments), then the role: created, trace listener registered, OnStart.</summary>
    public static RoleEntryPoint Start(string settingsFile, string assemblyPath, string typeName, string localResourceRoot)
    {
        Settings = File.ReadAllLines(settingsFile).Where(l => l.Contains("=") && !l.TrimStart().StartsWith("#"))
            .ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
        RoleEnvironment.Load(Settings, localResourceRoot);
        var assembly = Assembly.LoadFrom(assemblyPath);
        var role = (RoleEntryPoint)Activator.CreateInstance(assembly.GetType(typeName, true));
        if (Settings.TryGetValue("TraceListener", out var listener))
            Trace.Listeners.Add((TraceListener)Activator.CreateInstance(assembly.GetType(listener, true)));
        if (!role.OnStart()) throw new InvalidOperationException(typeName + ".OnStart() returned false");
        return role;
    }

    /// <summary>A web role's service (settings ServiceType, ServicePort) hosted at http://127.0.0.1:port/{type name}.svc; instances come
    /// from its (possibly private) parameterless ctor. Null for a role without ServiceType.</summary>
    public static ServiceHost Host(RoleEntryPoint role)
    {
        if (!Settings.TryGetValue("ServiceType", out var service)) return null;
        var serviceType = role.GetType().Assembly.GetType(service, true);
        var port = int.Parse(Settings["ServicePort"]);
        var host = new ServiceHost(serviceType, new Uri($"http://127.0.0.1:{port}/{serviceType.Name}.svc"));
        host.AddServiceEndpoint(serviceType.GetInterfaces().First(i => i.IsDefined(typeof(ServiceContractAttribute), false)), new BasicHttpBinding(), "");
        host.Description.Behaviors.Add(new NonPublicInstanceProvider());
        host.Open();
        return host;
    }

    class NonPublicInstanceProvider : IServiceBehavior, IInstanceProvider
    {
        Type type;

        public void ApplyDispatchBehavior(ServiceDescription description, ServiceHostBase host)
        {
            type = description.ServiceType;
            foreach (ChannelDispatcher dispatcher in host.ChannelDispatchers)
                foreach (var endpoint in dispatcher.Endpoints) endpoint.DispatchRuntime.InstanceProvider = this;
        }

        public void AddBindingParameters(ServiceDescription d, ServiceHostBase h, System.Collections.ObjectModel.Collection<ServiceEndpoint> e, BindingParameterCollection p) { }
        public void Validate(ServiceDescription description, ServiceHostBase host) { }
        public object GetInstance(InstanceContext context) => Activator.CreateInstance(type, nonPublic: true);
        public object GetInstance(InstanceContext context, Message message) => GetInstance(context);
        public void ReleaseInstance(InstanceContext context, object instance) { }
    }
}
