/*
 * Switches one channel of the SCPI power supply held in SD on or off. The public method maps on to
 * 12 and 1 and off to 0 and 0. The private method sends two commands in order: first it applies
 * voltage and current to the channel, then it sets the channel's output state. It returns false
 * when the device is null or not open, or when either write fails.
 */
using M2MDiagnosticPlatform.Core;
using M2MDiagnosticPlatform.Core.SysDataType;

namespace M2MdiagnosticPlatform.Power.Core
{
    public static class PowerUitl
    {
        /// <summary>
        /// 给电源探针上电断电
        /// </summary>
        public static bool UsbPowerSupplyLogicControl(PowerSupplyProbe probe, bool isPowerOn)
        {
             if (SD.DP832?.IsOpened == true)
             {
                 // For example, CHANNEL_2 with isPowerOn true sends ":APPL CH2,12,1" and then
                 // ":OUTPut CH2,ON"; with false it sends ":APPL CH2,0,0" and then ":OUTPut
                 // CH2,OFF".
                 return CustomPowerSupplyLogicControl(probe, isPowerOn ? 12 : 0, isPowerOn ? 1 : 0, isPowerOn);
             }
             else
             {
                 return false;
             }
             
        }
        private static bool CustomPowerSupplyLogicControl(PowerSupplyProbe probe, double voltageValue, double currentValue, bool isPowerOn)
        {
            if (SD.DP832?.IsOpened == true)
            {
                string cmdStr = string.Empty;
                if (probe == PowerSupplyProbe.CHANNEL_1)
                {
                    cmdStr = string.Format(":APPL CH1,{0},{1}", voltageValue, currentValue);
                }
                else if (probe == PowerSupplyProbe.CHANNEL_2)
                {
                    cmdStr = string.Format(":APPL CH2,{0},{1}", voltageValue, currentValue);
                }
                else if (probe == PowerSupplyProbe.CHANNEL_3)
                {
                    cmdStr = string.Format(":APPL CH3,{0},{1}", voltageValue, currentValue);
                }
                // A failed apply returns at once, so the channel's output state is left untouched.
                if (!(SD.DP832.WriteDataToSCPIDevice(cmdStr)))
                {
                    return false;
                }
                if (probe == PowerSupplyProbe.CHANNEL_1)
                {
                    cmdStr = ":OUTPut CH1," + (isPowerOn ? "ON" : "OFF");
                }
                else if (probe == PowerSupplyProbe.CHANNEL_2)
                {
                    cmdStr = ":OUTPut CH2," + (isPowerOn ? "ON" : "OFF");
                }
                else if (probe == PowerSupplyProbe.CHANNEL_3)
                {
                    cmdStr = ":OUTPut CH3," + (isPowerOn ? "ON" : "OFF");
                }
                if (!(SD.DP832.WriteDataToSCPIDevice(cmdStr)))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }  
        }
    }
}
