/*
 * Overwrites a device's IpAddress with the address ConnectedClients holds for a collector id, and
 * leaves it unchanged when the lookup yields an empty string.
 */
namespace PriraTro.BusinessClasses
{
    public class SetIPforConnectedCollector
    {
        public void Do(string collectorId, ref DeviceProperties deviceProperties)
        {
            string ipAddress = GetIPAddressByCollectorId(collectorId);
            if (ipAddress != string.Empty)
            {
                deviceProperties.IpAddress = ipAddress;
            }
        }

        private string GetIPAddressByCollectorId(string collectorId)
        {
            string IpAddress = string.Empty;

            try
            {
                // Any exception raised while finding the client or reading its address is
                // swallowed and turned into an empty string, which Do treats as not found.
                IpAddress = ConnectedClients.GetInstance().GetById(collectorId).GetIpAddress();
            }
            catch
            {
                IpAddress = string.Empty;
            }

            return IpAddress;
        }
    }
}
