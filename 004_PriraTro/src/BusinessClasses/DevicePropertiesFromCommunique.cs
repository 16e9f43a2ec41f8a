/*
 * Builds a DeviceProperties from a KomunikatClass by copying Pole01, Pole02 and Pole03 into its IP
 * address, serial number and device type.
 */
namespace PriraTro.BusinessClasses
{
    public class DevicePropertiesFromCommunique
    {
        public DeviceProperties Get(KomunikatClass komunikat)
        {
            var deviceProperties = new DeviceProperties();
            deviceProperties.IpAddress = komunikat.Pole01;
            deviceProperties.DeviceSerialNumber = komunikat.Pole02;
            deviceProperties.DeviceType = komunikat.Pole03;

            return deviceProperties;
        }
    }
}
