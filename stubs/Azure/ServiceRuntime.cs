// Stands in for Microsoft.WindowsAzure.ServiceRuntime (Windows Azure SDK, served by no registry): the role entry point and the
// role environment. Settings come from what the runner loaded from a settings file; a local resource is a folder under a root dir.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public abstract class RoleEntryPoint
    {
        public virtual bool OnStart() => true;

        /// <summary>A role that doesn't override Run keeps running until the host ends it.</summary>
        public virtual void Run() => Thread.Sleep(Timeout.Infinite);
    }

    public static class RoleEnvironment
    {
        static IDictionary<string, string> settings = new Dictionary<string, string>();
        static string localResourceRoot = ".";

        /// <summary>Not in the SDK: the runner's way to hand over the settings and the local resource root.</summary>
        public static void Load(IDictionary<string, string> roleSettings, string localRoot)
        {
            settings = roleSettings;
            localResourceRoot = localRoot;
        }

        /// <summary>Raised when settings change; this stand-in never changes them.</summary>
        public static event EventHandler<RoleEnvironmentChangingEventArgs> Changing;

        public static string GetConfigurationSettingValue(string configurationSettingName)
        {
            if (settings.TryGetValue(configurationSettingName, out var value)) return value;
            throw new RoleEnvironmentException("Unknown setting: " + configurationSettingName);
        }

        public static LocalResource GetLocalResource(string localResourceName)
            => new LocalResource(Directory.CreateDirectory(Path.Combine(localResourceRoot, localResourceName)).FullName);
    }

    public class RoleEnvironmentException : Exception
    {
        public RoleEnvironmentException(string message) : base(message) { }
    }

    public class LocalResource
    {
        internal LocalResource(string rootPath) => RootPath = rootPath;

        public string RootPath { get; }
    }

    public class RoleEnvironmentChangingEventArgs : CancelEventArgs
    {
        public IList<RoleEnvironmentChange> Changes { get; } = new List<RoleEnvironmentChange>();
    }

    public abstract class RoleEnvironmentChange { }

    public class RoleEnvironmentConfigurationSettingChange : RoleEnvironmentChange { }
}
