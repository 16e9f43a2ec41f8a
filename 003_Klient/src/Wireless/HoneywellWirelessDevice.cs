/*
 * Polls the RF adapter link status on each timer tick and reports it to observers: the connected
 * flag under WirelessNetworkInRangeNotify, and the signal level as text under SignalLevelNotify.
 * When the status call throws, only WirelessNetworkOutOfRangeNotify is sent, with no value.
 */
using System;

namespace Klient.Wireless
{
    public class HoneywellWirelessDevice : WirelessDevice
    {
        public override void Start()
        {
            this.RunTimer();
        }

        public override void TimerTick()
        {
            bool isConnected = false;
            int ifType = 0;
            int signalLevel = 0;

            try
            {
                Honeywell.WinCE.Network.RF80211.RFServices.GetRFAdapterLinkStatus(ref ifType, ref signalLevel, ref isConnected);
                var signalDescription = signalLevel.ToString();

                // The in-range notification is sent even when isConnected is false; observers
                // receive the flag itself and must check it.
                this.InformObserver(Klient.Klasy.Message.WirelessNetworkInRangeNotify, isConnected);
                this.InformObserver(Klient.Klasy.Message.SignalLevelNotify, signalDescription);
            }
            catch
            { // from documentation: If the active network adapter is not a RF device GetRFAdapterLinkStatus will throw a  InvalidOperationException.
                this.InformObserver(Klient.Klasy.Message.WirelessNetworkOutOfRangeNotify, null);
            }
        }
    }
}
