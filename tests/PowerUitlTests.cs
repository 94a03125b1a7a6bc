using System;
using System.IO;
using M2MdiagnosticPlatform.Power.Core;
using M2MDiagnosticPlatform.Core;
using M2MDiagnosticPlatform.Core.SysDataType;
using Xunit;

namespace M2MdiagnosticPlatform.Power.Tests
{
    /// <summary>
    /// Starts the services as App and the windows do, and reads the SCPI commands that the DP832
    /// stand-in prints.
    /// </summary>
    public class PowerUitlTests
    {
        private static string Run(PowerSupplyProbe probe, bool isPowerOn, bool opened, out bool result)
        {
            PowerScheduler.InitM2MDiagnosticCore();
            if (opened)
            {
                // Refreshing adds an opened DP832 to the container if the power supply is watched
                // and none is registered yet; when opened is false it is skipped, and the last
                // test expects false and no output.
                SD.USBDevice.RefreshUSBDeviceStatus();
            }
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            // Output is redirected only around the call under test, so anything printed during
            // setup is not captured.
            Console.SetOut(output);
            try
            {
                result = PowerUitl.UsbPowerSupplyLogicControl(probe, isPowerOn);
            }
            finally
            {
                // Restoring in finally means a throw from the call under test does not leave later
                // tests writing into this StringWriter.
                Console.SetOut(original);
            }
            // Console.WriteLine ends lines with Environment.NewLine, which is CRLF on Windows, so
            // lines are normalized to LF to match the expected strings on any platform.
            return output.ToString().Replace("\r\n", "\n");
        }

        [Fact]
        public void PowerOnChannel1WritesTwelveVoltsOneAmpThenOutputOn()
        {
            bool result;
            string output = Run(PowerSupplyProbe.CHANNEL_1, true, true, out result);
            Assert.True(result);
            Assert.Equal(":APPL CH1,12,1\n:OUTPut CH1,ON\n", output);
        }

        [Fact]
        public void PowerOffChannel1WritesZeroLimitsThenOutputOff()
        {
            bool result;
            string output = Run(PowerSupplyProbe.CHANNEL_1, false, true, out result);
            Assert.True(result);
            Assert.Equal(":APPL CH1,0,0\n:OUTPut CH1,OFF\n", output);
        }

        [Theory]
        [InlineData(PowerSupplyProbe.CHANNEL_2, "CH2")]
        [InlineData(PowerSupplyProbe.CHANNEL_3, "CH3")]
        public void EachCommandNamesItsOwnChannel(PowerSupplyProbe probe, string channel)
        {
            bool result;
            string output = Run(probe, true, true, out result);
            Assert.True(result);
            Assert.Equal(":APPL " + channel + ",12,1\n:OUTPut " + channel + ",ON\n", output);
        }

        [Fact]
        public void SupplyNotOpenedReturnsFalseAndWritesNothing()
        {
            bool result;
            string output = Run(PowerSupplyProbe.CHANNEL_1, true, false, out result);
            Assert.False(result);
            Assert.Equal(string.Empty, output);
        }
    }
}
