/*
 * Lazily creates one shared BatteryLevel. On Start it picks a battery reader for the current
 * terminal, registers the given observer with that reader and starts it. The reader is chosen by
 * operating system name first, then by terminal type, with a fallback for any other device.
 */
using System;
using Klient.Klasy.Interfaces;

namespace Klient.Battery
{
    public class BatteryLevel
    {
        private static BatteryLevel batteryLevelInstance;
        private BatteryDevice batteryDevice;

        private BatteryLevel()
        {
        }

        public static BatteryLevel GetInstance()
        {
            if (batteryLevelInstance == null)
            {
                batteryLevelInstance = new BatteryLevel();
            }
            return batteryLevelInstance;
        }

        public void Start(IWatchingObject watchingObject)
        {
            batteryDevice = GetDevice();
            batteryDevice.AddObserver(watchingObject);
            batteryDevice.Start();
        }

        private BatteryDevice GetDevice()
        {
            BatteryDevice batteryDevice;

            // The operating system check comes first, so a PocketPC terminal gets PocketPCBattery
            // even if its type is Datalogic.
            if (Program.OperatingSystem.ToUpper() == "POCKETPC")
            {
                batteryDevice = new PocketPCBattery();
            }
            else if (Program.TypTerminala == TypTerminala.Datalogic)
            {
                batteryDevice = new DatalogicBattery();
            }
            else
            {
                batteryDevice = new NotHandledBatteryDevice();
            }
            return batteryDevice;
        }
    }
}
