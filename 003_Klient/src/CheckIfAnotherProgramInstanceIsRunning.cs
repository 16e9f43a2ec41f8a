using System.IO;

namespace Klient
{
    /// <summary>
    /// Tells whether another copy of the program runs: the first copy keeps a lock on the file
    /// Klient.lock beside the program for its whole life.
    /// </summary>
    public class CheckIfAnotherProgramInstanceIsRunning
    {
        private static FileStream _lockFile;

        public bool Do()
        {
            FileStream lockFile = new FileStream(new ApplicationPath().Get() + "\\Klient.lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                lockFile.Close();
                return true;
            }
            _lockFile = lockFile;
            return false;
        }
    }
}
