using System.Threading;

namespace Klient
{
    /// <summary>
    /// Tells whether another copy of the program runs: the first copy holds a named mutex for its
    /// whole life.
    /// </summary>
    public class CheckIfAnotherProgramInstanceIsRunning
    {
        private static Mutex _instanceMutex;

        public bool Do()
        {
            bool createdNew;
            Mutex mutex = new Mutex(true, "Klient.SingleInstance", out createdNew);
            if (createdNew)
            {
                _instanceMutex = mutex;
            }
            return !createdNew;
        }
    }
}
