/*
 * Turns Parametry.ServerIP into an IPAddress through a chain of fallbacks: parse it as a literal
 * address, then look it up by DNS as a host name, then take the local host's first address.
 */
using System.Net;
using System.Net.Sockets;

namespace PriraTro
{
    public class HostAddress
    {
        public IPAddress Get()
        {
            IPAddress address;
            try
            {
                address = IPAddress.Parse(Parametry.ServerIP);
            }
            catch
            {
                try
                {
                    address = Dns.GetHostByName(Parametry.ServerIP).AddressList[0];
                }
                catch
                {
                    try
                    {
                        address = Dns.GetHostAddresses(Dns.GetHostName())[0];
                    }
                    catch
                    {
                        // Last resort when every lookup throws, so Get never throws and never
                        // returns null.
                        address = new IPAddress(16777343);
                    }
                }
            }
            return address;
        }
    }//class
}
