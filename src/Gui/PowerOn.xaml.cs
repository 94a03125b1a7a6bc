/*
 * Window opened in place of PowerOff when the program starts with the argument "on". It switches
 * supply channel 1 on at load and relays its window messages to the USB port in SD, whose device
 * change notifications go to this window's handle.
 */
using M2MdiagnosticPlatform.Power.Core;
using System.Windows;
using System.Windows.Interop;

namespace M2MdiagnosticPlatform.Power.Gui
{
    /// <summary>
    ///PowerOn.xaml 的交互逻辑
    /// </summary>
    public partial class PowerOn : Window
    {
        public PowerOn()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The false returned for a closed or absent supply is ignored here.
            PowerUitl.UsbPowerSupplyLogicControl(M2MDiagnosticPlatform.Core.SysDataType.PowerSupplyProbe.CHANNEL_1, true);
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            // The hook must be added before registering, so that no device change message arrives
            // unhandled.
            source.AddHook(WndProc);
            M2MDiagnosticPlatform.Core.SD.USBDevice?.USBPort.RegisterForDeviceChange(true, source.Handle);
            M2MDiagnosticPlatform.Core.SD.USBDevice?.RefreshUSBDeviceStatus();
        }
        private System.IntPtr WndProc(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            M2MDiagnosticPlatform.Core.SD.USBDevice?.USBPort.ProcessWindowsMessage(msg, wParam, lParam, ref handled);
            // Zero is returned in every case; only the handled flag tells WPF to stop.
            return System.IntPtr.Zero;
        }
    }
}
