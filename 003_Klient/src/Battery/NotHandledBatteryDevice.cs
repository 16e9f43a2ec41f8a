using Klient.Klasy;

namespace Klient.Battery
{
    /// <summary>
    /// A terminal whose battery the program cannot read: it says so once, which hides the battery
    /// icon.
    /// </summary>
    public class NotHandledBatteryDevice : BatteryDevice
    {
        public override void Start()
        {
            InformObserver(Message.ErrorReadingBatteryLevel, "Nieobsługiwany odczyt baterii");
        }

        public override void TimerTick()
        {
        }
    }
}
