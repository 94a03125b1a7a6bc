// Stand-in of M2MDiagnosticPlatform.Core: only the members this program calls. There is no USB
// bus here, so a watched power supply is taken as attached, and the DP832 is a plain device
// stand-in that prints each SCPI command in place of driving a supply.
using System;
using System.Collections.Generic;
using M2MDiagnosticPlatform.Core.M2MServiceSingleton;
using M2MDiagnosticPlatform.Core.SysDataType;

namespace M2MDiagnosticPlatform.Core.Services.USBDevice
{
    public class USBDeviceMonitor
    {
        private readonly HashSet<DeviceType> monitorDevices = new HashSet<DeviceType>();

        public USBDeviceMonitor()
        {
            USBPort = new USBPort(this);
        }

        public USBPort USBPort { get; }

        public void AddMonitorDevice(DeviceType deviceType)
        {
            monitorDevices.Add(deviceType);
        }

        /// <summary>
        /// Opens a DP832 and adds it to the service container when the power supply is watched
        /// and none is there yet.
        /// </summary>
        public void RefreshUSBDeviceStatus()
        {
            M2MDiagnosticServiceContainer container = ServiceSingleton.ServiceProvider as M2MDiagnosticServiceContainer;
            if (monitorDevices.Contains(DeviceType.POWER_SUPPLY) && SD.DP832 == null && container != null)
            {
                container.AddService(typeof(DP832), new DP832 { IsOpened = true });
            }
        }
    }

    public class USBPort
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private readonly USBDeviceMonitor monitor;
        private bool registered;

        internal USBPort(USBDeviceMonitor monitor)
        {
            this.monitor = monitor;
        }

        public void RegisterForDeviceChange(bool register, IntPtr windowHandle)
        {
            registered = register;
        }

        /// <summary>
        /// Refreshes the monitor on a device change while registered; leaves handled alone.
        /// </summary>
        public void ProcessWindowsMessage(int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (registered && msg == WM_DEVICECHANGE)
            {
                monitor.RefreshUSBDeviceStatus();
            }
        }
    }

    public class DP832
    {
        public bool IsOpened { get; internal set; }

        /// <summary>
        /// Writes the command on a line of its own to standard output; false while not opened.
        /// </summary>
        public bool WriteDataToSCPIDevice(string command)
        {
            if (!IsOpened)
            {
                return false;
            }
            Console.WriteLine(command);
            return true;
        }
    }
}
