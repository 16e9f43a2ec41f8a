using System.Net.NetworkInformation;

namespace Klient.Urzadzenia
{
    /// <summary>
    /// A serial number for a terminal of no known make: the physical address of its first network
    /// adapter, or "" when it has none.
    /// </summary>
    public class Adapters
    {
        public string GetSerialNumberAdapter()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = adapter.GetPhysicalAddress().ToString();
                if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Trim('0') != string.Empty)
                {
                    return address;
                }
            }
            return string.Empty;
        }
    }
}
