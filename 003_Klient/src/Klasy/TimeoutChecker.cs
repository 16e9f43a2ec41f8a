/*
 * A single process-wide watchdog for server reads. GetInstance creates it on first use with a
 * stopped threading timer. Run and ResetTimeout arm it for TimeoutSeconds, and StopTimer disarms
 * it. When it fires, every registered observer gets Message.Timeout once, because the timer has no
 * period.
 */
using System.Collections.Generic;
using System.Threading;
using Klient.Klasy.Interfaces;

namespace Klient.Klasy
{
    /// <summary>
    /// Watches a read from the server: when no data arrives for TimeoutSeconds after Run or the last
    /// ResetTimeout, its observers get Message.Timeout.
    /// </summary>
    public class TimeoutChecker : IObservedObject
    {
        /// <summary>
        /// Read each time the timer is armed, so a change takes effect at the next Run or
        /// ResetTimeout; 30 gives 30000 ms.
        /// </summary>
        public static int TimeoutSeconds = 30;

        private static TimeoutChecker _instance;
        private readonly List<IWatchingObject> _obserwers = new List<IWatchingObject>();
        private Timer _timer;

        private TimeoutChecker()
        {
            // Due time and period are both Infinite, so nothing fires until Run.
            _timer = new Timer(new TimerCallback(timer_Tick), null, Timeout.Infinite, Timeout.Infinite);
        }

        public static TimeoutChecker GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TimeoutChecker();
            }
            return _instance;
        }

        public void Run()
        {
            ResetTimeout();
        }

        public void ResetTimeout()
        {
            // Rearming replaces any pending due time, so each call pushes the timeout a full
            // TimeoutSeconds forward.
            _timer.Change(TimeoutSeconds * 1000, Timeout.Infinite);
        }

        public void StopTimer()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void timer_Tick(object state)
        {
            // ToArray copies the list, so an observer may add or remove observers inside Update.
            // The callback runs on a thread-pool thread, not the UI thread.
            foreach (IWatchingObject observer in _obserwers.ToArray())
            {
                observer.Update(Message.Timeout, null);
            }
        }

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
    }
}
