/*
 * Numbers the device attribute fields 0 to 12, running from device index and name through type,
 * voltage, station, factory, run date and departments.
 */
namespace Linger.Device
{
    public enum DeviceField
    {
        deviceIdx = 0,
        deviceName = 1,
        typeIdx = 2,
        deviceDesc = 3,
        voltageIdx = 4,
        stationIdx = 5,
        deviceType = 6,
        factory_Name = 7,
        devmode_Name = 8,
        runDate = 9,
        belongDept = 10,
        runDept = 11,
        dispatchDept = 12,
    }
}
