namespace Klient.Identification
{
    /// <summary>
    /// What the collector sends the server to identify itself and to start Subiekt GT for it.
    /// </summary>
    public class IdentificationData
    {
        public string IpAddress { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceType { get; set; }
        public string Database { get; set; }
        public string SqlServer { get; set; }
        public string SqlUserName { get; set; }
        public string SqlUserPassword { get; set; }
        public string SubiektUserName { get; set; }
        public string SubiektUserPassword { get; set; }
        public string SubiektUserSurname { get; set; }
        public bool IntegratedSecurity { get; set; }
    }
}
