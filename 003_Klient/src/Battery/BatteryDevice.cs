/*
 * Gives battery sources a minute timer, an observer list and level classification. A subclass
 * implements Start and TimerTick, and the timer created by RunTimer calls TimerTick on each tick.
 * GetBatteryInfo turns a raw level into a BatteryInfo with a Low, Middle or High status.
 * InformObserver hands a message and its payload to every observer in the list. The low-battery
 * warning flag is the only state carried from one tick to the next.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Klient.Klasy;
using Klient.Klasy.Interfaces;
using Microsoft.WindowsMobile.Status;

namespace Klient.Battery
{
    public abstract class BatteryDevice : IObservedObject
    {
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();
        private System.Threading.Timer _timer;
        /// <summary>
        /// Set by the first Low reading and never cleared here, so the warning text is produced
        /// once per object; later Low readings get an empty string.
        /// </summary>
        private bool LowLevelBatteryWarningWasSended;

        #region Metody abstrakcyjne
        public abstract void Start();

        public abstract void TimerTick();
        #endregion

        #region Timer

        public void RunTimer()
        {
            // The first tick comes after 1000 ms and then every 60000 ms; the callback runs on a
            // thread-pool thread, so observers are updated off the UI thread.
            _timer = new System.Threading.Timer(
                        new TimerCallback(timer_Tick), null, 1000, 60000);
        }

        void timer_Tick(object state)
        {
            TimerTick();
        }

        public void StopTimer()
        {
            // Needs a prior RunTimer call; otherwise _timer is null.
            _timer.Dispose();
        }
        #endregion

        #region Metody IObservedObject

        public void AddObserver(IWatchingObject observer)
        {
            // Duplicates are kept, so an observer added twice is updated twice, and DeleteObserver
            // removes only the first match.
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        } 

        public void InformObserver(Message message, object data)
        {
            foreach (IWatchingObject observer in _obserwers)
            {
                observer.Update(message,data);
            }
        }

        #endregion

        #region Metody protected

        /// <summary>
        /// Bands: up to 20 is Low, negatives included, 21 to 50 is Middle and above 50 is High; for
        /// example 20 gives Low, 21 gives Middle and 51 gives High.
        /// </summary>
        protected BatteryChargingStatus GetBatteryChargingStatusFromLevel(int batteryLevel)
        {
            if (batteryLevel <= 20)
            {
                return BatteryChargingStatus.Low;
            }
            else if (batteryLevel <= 50 && batteryLevel > 20)
            {
                return BatteryChargingStatus.Middle;
            }
            else if (batteryLevel > 50)
            {
                return BatteryChargingStatus.High;
            }
            else
            {
                return BatteryChargingStatus.Unknown;
            }
        }

        protected BatteryInfo GetBatteryInfo(int batteryStrength)
        {
            string level = batteryStrength.ToString();
            BatteryChargingStatus status = (GetBatteryChargingStatusFromLevel(batteryStrength));
            string information;
            if (status == BatteryChargingStatus.Low && !LowLevelBatteryWarningWasSended)
            {
                LowLevelBatteryWarningWasSended = true;
                information = "Niski stan akumulatora !\nWymień lub naładuj akumulator";
            }
            else
            {
                information = String.Empty;
            }
            BatteryInfo info = new BatteryInfo()
            {
                Level = level,
                Status = status,
                Information = information
            };
            return info;
        }

        #endregion
    }

}
