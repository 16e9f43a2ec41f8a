using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Klient
{
    /// <summary>
    /// The device's IPv4 address on a working network adapter; 127.0.0.1 when there is none.
    /// </summary>
    public class IpAddress
    {
        public string GetAsString()
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.OperationalStatus != OperationalStatus.Up || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                    {
                        return address.Address.ToString();
                    }
                }
            }
            return IPAddress.Loopback.ToString();
        }
    }

    /// <summary>
    /// The address MonitorIPAddress reports every few seconds; the same as IpAddress.
    /// </summary>
    public class ObtainIPAddress
    {
        public string Get()
        {
            return new IpAddress().GetAsString();
        }
    }
}
