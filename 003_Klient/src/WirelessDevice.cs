/*
 * Polls a wireless radio and notifies observers. RunTimer creates a System.Threading.Timer that
 * calls the subclass's TimerTick on a thread-pool thread one second after start and then every ten
 * seconds; TimerTick reports through InformObserver to each registered observer.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net.NetworkInformation;
using Klient.Klasy;
using Klient.Klasy.Interfaces;

namespace Klient
{
    /// <summary>
    /// Bazowa Klasa Urządzenia Bezprzewodowego
    /// </summary>
    public abstract class WirelessDevice : IObservedObject
    {
        private Timer _timer;

        #region Methods
        public abstract void Start();

        public abstract void TimerTick();

        public void RunTimer()
        {
            _timer = new Timer(new TimerCallback(timer_Tick), null, 1000, 10000);
        }

        private void timer_Tick(Object state)
        {
            TimerTick();
        }

        public void StopTimer()
        {
            // Valid only after RunTimer; before it, _timer is null and this throws.
            _timer.Dispose();
        }

        #endregion

        #region IObservedObject Members
        private List<IWatchingObject> _obserwers = new List<IWatchingObject>();

		public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

		public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }

		public void InformObserver(Message message, object data)
        {
            // Observers are called in registration order; one added twice gets each message twice,
            // and DeleteObserver removes only one occurrence.
            foreach (IWatchingObject watchingObject in _obserwers)
            {
                watchingObject.Update(message, data);
            }
        }

        #endregion

    }
}
