// Stand-in for the CRM SDK helper DeviceIdManager and its DeviceUserName (Windows Live device sign-in).
// The real helper registers this machine as a device with the Windows Live sign-in service, which can't be
// reached here. This one makes a device name and password once per process and hands them out as the
// device credentials that CrmAdapter's Online login passes to OrganizationServiceProxy; nothing is registered.
using System;
using System.ServiceModel.Description;

namespace Microsoft.Crm.Services.Utility
{
    public sealed class DeviceUserName
    {
        public string DeviceName { get; set; }
        public string DecryptedPassword { get; set; }
    }

    public static class DeviceIdManager
    {
        private static readonly Lazy<DeviceUserName> device = new Lazy<DeviceUserName>(() => new DeviceUserName
        {
            DeviceName = "11" + Guid.NewGuid().ToString("N").Substring(0, 22),
            DecryptedPassword = Guid.NewGuid().ToString("N")
        });

        public static ClientCredentials LoadOrRegisterDevice()
        {
            var credentials = new ClientCredentials();
            credentials.UserName.UserName = device.Value.DeviceName;
            credentials.UserName.Password = device.Value.DecryptedPassword;
            return credentials;
        }
    }
}
