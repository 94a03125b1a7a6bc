// Stand-in of M2MDiagnosticPlatform.Core: only the members this program calls.
namespace M2MDiagnosticPlatform.Core.SysDataType
{
    public enum PowerSupplyProbe
    {
        CHANNEL_1,
        CHANNEL_2,
        CHANNEL_3
    }

    public enum DeviceType
    {
        POWER_SUPPLY
    }
}
