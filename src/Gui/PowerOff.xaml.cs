/*
 * Window that switches supply channel 1 off when it loads. Once its handle exists, it registers
 * that handle for device change notification with the USB port in SD and passes every window
 * message to that port.
 */
using M2MdiagnosticPlatform.Power.Core;
using System.Windows;
using System.Windows.Interop;

namespace M2MdiagnosticPlatform.Power.Gui
{
    /// <summary>
    ///PowerOff.xaml 的交互逻辑
    /// </summary>
    public partial class PowerOff : Window
    {
        public PowerOff()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The result is discarded, so a failed switch is not reported here.
            PowerUitl.UsbPowerSupplyLogicControl(M2MDiagnosticPlatform.Core.SysDataType.PowerSupplyProbe.CHANNEL_1, false);
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The handle exists only from this point on, so hooking and registering cannot happen
            // in the constructor.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            source.AddHook(WndProc);
            M2MDiagnosticPlatform.Core.SD.USBDevice?.USBPort.RegisterForDeviceChange(true, source.Handle);
            M2MDiagnosticPlatform.Core.SD.USBDevice?.RefreshUSBDeviceStatus();
        }
        private System.IntPtr WndProc(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled)
        {
            M2MDiagnosticPlatform.Core.SD.USBDevice?.USBPort.ProcessWindowsMessage(msg, wParam, lParam, ref handled);
            // Whether WPF keeps processing the message depends on the handled flag the port sets.
            return System.IntPtr.Zero;
        }
    }
}
