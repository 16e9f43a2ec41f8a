namespace Klient.Klasy
{
    /// <summary>
    /// The licence check. No unlock algorithm ships with this build, so no unlock code is accepted
    /// and the program runs in demo mode.
    /// </summary>
    public class License
    {
        public bool IsDemo(string serialNumber, string unlockCode)
        {
            return true;
        }
    }
}
