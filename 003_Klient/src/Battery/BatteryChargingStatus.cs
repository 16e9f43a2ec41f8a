/*
 * Names three battery charge levels, plus Unknown when none applies.
 */
namespace Klient.Battery
{
    public enum BatteryChargingStatus
    {
        Low,
        Middle,
        High,
        Unknown
    }
}
