using M2MdiagnosticPlatform.Power.Core;
using M2MdiagnosticPlatform.Power.Gui;
using System.Windows;

namespace M2MdiagnosticPlatform.Power
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Services are registered here, before StartupUri creates the window, so SD.USBDevice can
        /// resolve when the window hooks its handle.
        /// </summary>
        public App()
        {
            PowerScheduler.InitM2MDiagnosticCore();
        }
    }
}
