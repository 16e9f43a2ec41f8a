/*
 * Reports Wi-Fi range on a Datalogic device. Start runs the base timer, and each tick reads the
 * signal quality and tells the observer whether the network is in or out of range.
 */
using Klient.Klasy;

namespace Klient.Wireless
{
    public class DatalogicWirelessDevice : WirelessDevice
    {
        public override void Start()
        {
            RunTimer();
        }

        public override void TimerTick()
        {
            bool isAssociated = GetInfoIfIsAssociated();

            InformAboutWirelessStatus(isAssociated);
        }

        /// <summary>
        /// In-range notifications carry true as their argument; out-of-range ones carry null.
        /// </summary>
        private void InformAboutWirelessStatus(bool isAssociated)
        {
            if (isAssociated == true)
            {
                InformObserver(Message.WirelessNetworkInRangeNotify, true);
            }
            else
            {
                InformObserver(Message.WirelessNetworkOutOfRangeNotify, null);
            }
        }

        /// <summary>
        /// Signal quality above 10 counts as associated, so 11 reports in range and 10 reports out
        /// of range. If the API call throws, the device is treated as out of range.
        /// </summary>
        private bool GetInfoIfIsAssociated()
        {
            bool isAssociatedWithDefinedWirelessNetwork = false;

            try
            {
                uint signalQuality = 0;
                Datalogic.API.Device.WiFiGetSignalQuality(out signalQuality);

                if (signalQuality > 10)
                {
                    isAssociatedWithDefinedWirelessNetwork = true;
                }
            }
            catch
            {
                isAssociatedWithDefinedWirelessNetwork = false; 
            }

            return isAssociatedWithDefinedWirelessNetwork;
        }
    }
}
