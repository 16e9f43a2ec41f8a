/*
 * Carries three strings about one device (serial number, IP address and device type) as get/set
 * properties over private fields, which store any value as given, null included.
 */
using System;

namespace PriraTro.BusinessClasses
{
    public class DeviceProperties
    {
        private String deviceSerialmNumber;
        private String ipAddress;
        private String deviceType;


        public string DeviceSerialNumber
        {
            get { return deviceSerialmNumber; }
            set { deviceSerialmNumber = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public string DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }
    }
}
