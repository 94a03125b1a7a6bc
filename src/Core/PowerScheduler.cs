/*
 * Sets up the diagnostic core from App's constructor, before any window opens: a new service
 * container becomes the global provider, and a USB monitor limited to power supplies is added to
 * it.
 */
using M2MDiagnosticPlatform.Core;
using M2MDiagnosticPlatform.Core.M2MServiceSingleton;
using M2MDiagnosticPlatform.Core.Services.USBDevice;
using M2MDiagnosticPlatform.Core.SysDataType;

namespace M2MdiagnosticPlatform.Power.Core
{
    public static class PowerScheduler
    {
        public static void InitM2MDiagnosticCore()
        {
            M2MDiagnosticServiceContainer container = new M2MDiagnosticServiceContainer();
            container.AddFallbackProvider(ServiceSingleton.FallbackServiceProvider);
            ServiceSingleton.ServiceProvider = container;
            USBDeviceMonitor monitor = new USBDeviceMonitor();
            monitor.AddMonitorDevice(DeviceType.POWER_SUPPLY);
            // Registered under its concrete type, so lookups must ask for USBDeviceMonitor.
            container.AddService(typeof(USBDeviceMonitor), monitor);
        }
    }
}
