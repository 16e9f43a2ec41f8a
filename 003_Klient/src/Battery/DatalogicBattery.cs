/*
 * Reads the battery level from the Datalogic device library once in Start and again on each timer
 * tick, and passes it to observers as a battery-level message. Any exception from a read goes to
 * observers as an error message with its text instead.
 */
using System;
using Klient.Klasy;

namespace Klient.Battery
{
    public class DatalogicBattery:BatteryDevice
    {
        private datalogic.device.Battery _battery;

        public override void Start()
        {
            // Created before the first read and before the timer starts, since both paths use it.
            _battery = new datalogic.device.Battery();
            InformAboutBatteryLevel();
            RunTimer();
        }

        public override void TimerTick()
        {
            InformAboutBatteryLevel();
        }

        private void InformAboutBatteryLevel()
        {
            try
            {
                var performanceClass = 100;
                var isCharging = false;
                _battery.GetBatteryLevel(ref performanceClass, ref isCharging);
                // The level is reported whether the terminal is charging or not.
                var batteryInfo = GetBatteryInfo(performanceClass);
                InformObserver(Message.BatteryLevelNotify, batteryInfo);
            }
            catch (Exception error)
            {
                InformObserver(Message.ErrorReadingBatteryLevel, error.Message);
            }
        }
    }
}
