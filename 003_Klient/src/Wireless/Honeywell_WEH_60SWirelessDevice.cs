/*
 * Reports the radio link status to observers: Start creates the RadioServices object and starts
 * the base class timer that drives each tick.
 */
using Klient.Klasy.Interfaces;

namespace Klient.Wireless
{
    /// <summary>
    /// Bezprzewodowe urządzenie typu Honeywell WEH 60S
    /// </summary>
    public class Honeywell_WEH_60SWirelessDevice : WirelessDevice
    {
        private HandHeldProducts.Embedded.Wireless.RadioServices _HWEHsignal;

        public override void Start()
        {
            _HWEHsignal = new HandHeldProducts.Embedded.Wireless.RadioServices();
            RunTimer();
        }

        public override void TimerTick()
        {
	        int ER_SUCCESS = 0;
	        int SignalRough = 0;
	        bool Nadawanie = false;
	        string str = string.Empty;


            try
            {
				// A successful read sends two notices, the transmit flag and then the signal level
				// as text; any exception sends an out-of-range notice with null data.
				_HWEHsignal.GetLinkStatus(ref ER_SUCCESS, ref SignalRough, ref Nadawanie);

	            str = SignalRough.ToString();

				InformObserver(Klasy.Message.WirelessNetworkInRangeNotify, Nadawanie);
				InformObserver(Klasy.Message.SignalLevelNotify, str);
            }
            catch
            {
				InformObserver(Klasy.Message.WirelessNetworkOutOfRangeNotify, null);
            }
        }

    }
}
