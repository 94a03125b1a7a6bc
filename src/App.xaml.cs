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

        /// <summary>
        /// Started with the argument "on", the program opens PowerOn in place of PowerOff. StartupUri
        /// is read after base.OnStartup, so it is set before.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0 && e.Args[0] == "on")
            {
                StartupUri = new System.Uri("Gui/PowerOn.xaml", System.UriKind.Relative);
            }
            base.OnStartup(e);
        }
    }
}
