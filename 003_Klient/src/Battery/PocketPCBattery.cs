/*
 * Reads the device's battery strength on each base-class timer tick and reports it to observers. A
 * read failure is sent as ErrorReadingBatteryLevel with the exception message instead of escaping
 * the timer thread.
 */
using System;
using Klient.Klasy;
using Microsoft.WindowsMobile.Status;

namespace Klient.Battery
{
    public class PocketPCBattery : BatteryDevice
    {

        #region Metody Abstract

        public override void Start()
        {
            RunTimer();
        }

        public override void TimerTick()
        {
            try
            {
                // The enum value is cast to int and classified by the base class thresholds.
                int batteryStrength = (int)SystemState.PowerBatteryStrength;
                BatteryInfo info = GetBatteryInfo(batteryStrength);
                InformObserver(Message.BatteryLevelNotify, info);
            }
            catch (Exception e)
            {
                InformObserver(Message.ErrorReadingBatteryLevel, e.Message);    
            }
        }
        #endregion
    }
}
