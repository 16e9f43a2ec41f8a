/*
 * One shared instance, reached through GetInstance, holds the device chosen by the last Start
 * call. Start registers the caller's watcher on that device before starting it, so the watcher is
 * attached before the device runs.
 */
using System;
using Klient.Klasy.Interfaces;
using Klient.Wireless;

namespace Klient
{
    /// <summary>
    /// Starts the Wi-Fi signal reading of the terminal's make; other makes have none and throw.
    /// </summary>
    public class WirelessNetworkSignal
    {
        private static WirelessNetworkSignal _instance;
        private WirelessDevice _device;

        private WirelessNetworkSignal()
        {
        }

        public static WirelessNetworkSignal GetInstance()
        {
            if (_instance == null)
            {
                _instance = new WirelessNetworkSignal();
            }
            return _instance;
        }

        /// <summary>
        /// Each call builds a fresh device for the make in Program.TypTerminala, and HoneywellWEH
        /// and Honeywell60S share one class. Any other make throws NotSupportedException before
        /// _device is assigned, so the device from an earlier call stays in the field.
        /// </summary>
        public void Start(IWatchingObject watchingObject)
        {
            switch (Program.TypTerminala)
            {
                case TypTerminala.Datalogic:
                    _device = new DatalogicWirelessDevice();
                    break;
                case TypTerminala.Honeywell:
                    _device = new HoneywellWirelessDevice();
                    break;
                case TypTerminala.HoneywellWEH:
                case TypTerminala.Honeywell60S:
                    _device = new Honeywell_WEH_60SWirelessDevice();
                    break;
                default:
                    throw new NotSupportedException("Odczyt sygnału Wi-Fi nie jest obsługiwany dla terminala " + Program.TypTerminala);
            }
            _device.AddObserver(watchingObject);
            _device.Start();
        }
    }
}
