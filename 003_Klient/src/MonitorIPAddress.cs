/*
 * Singleton that polls the device's IP address on a thread-pool timer. The first poll comes after
 * 1 second, then one every 10 seconds. Each result goes to the observers as
 * ObtainingIPAddressNotify, with the address string as data.
 */
using System.Collections.Generic;
using System.Threading;

namespace Klient
{
    using Klasy;
    using Klasy.Interfaces;

    public class MonitorIPAddress : IObservedObject
    {
        private static MonitorIPAddress monitorIPAddressInstance;
        private Timer _timer;
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        private MonitorIPAddress()
        {
        }

        public static MonitorIPAddress GetInstance()
        {
            if (monitorIPAddressInstance == null)
            {
                monitorIPAddressInstance = new MonitorIPAddress();
            }
            return monitorIPAddressInstance;
        }

        public void Start()
        {           
            RunTimer();
        }

        public void RunTimer()
        {
            // Each call creates a new timer, with a 1000 ms first delay and a 10000 ms period.
            _timer = new Timer(new TimerCallback(timer_Tick), null, 1000, 10000);
        }

        private void timer_Tick(object state)
        {
            string ipAddress = new ObtainIPAddress().Get();
            InformObserver(Message.ObtainingIPAddressNotify, ipAddress);
        }

        /// <summary>
        /// Start or RunTimer must have run first; before that, _timer is null.
        /// </summary>
        public void StopTimer()
        {
            _timer.Dispose();
        }

        public void AddObserver(IWatchingObject observer)
        {
            // The lock is shared with InformObserver, which copies the list under it on the timer
            // thread.
            lock (_obserwers) _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            lock (_obserwers) _obserwers.Remove(observer);
        }

        /// <summary>
        /// Runs on the timer's thread while windows add and remove observers, so it notifies a
        /// copy of the list.
        /// </summary>
        public void InformObserver(Message message, object data)
        {
            List<IWatchingObject> obserwers;
            lock (_obserwers) obserwers = new List<IWatchingObject>(_obserwers);
            foreach (IWatchingObject watchingObject in obserwers)
            {
                watchingObject.Update(message, data);
            }
        }
    }
}
