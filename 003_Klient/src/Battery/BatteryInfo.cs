/*
 * Holds a battery reading as level text, a charging status and a descriptive information string.
 */
namespace Klient.Battery
{
    public class BatteryInfo
    {
        public string Level { get; set; }

        // status battery
        public BatteryChargingStatus Status { get; set; }

        // status informacja
        public string Information { get; set; }
    }
}
