// Stand-in of M2MDiagnosticPlatform.Core: only the members this program calls.
using M2MDiagnosticPlatform.Core.M2MServiceSingleton;
using M2MDiagnosticPlatform.Core.Services.USBDevice;

namespace M2MDiagnosticPlatform.Core
{
    /// <summary>
    /// Shortcuts to the registered services; null while no provider is set or none is found.
    /// </summary>
    public static class SD
    {
        public static DP832 DP832
        {
            get { return ServiceSingleton.ServiceProvider?.GetService(typeof(DP832)) as DP832; }
        }

        public static USBDeviceMonitor USBDevice
        {
            get { return ServiceSingleton.ServiceProvider?.GetService(typeof(USBDeviceMonitor)) as USBDeviceMonitor; }
        }
    }
}
