/*
 * Gathers the database and SQL login settings, user credentials, device serial number and type,
 * and current IP address into one IdentificationData object.
 */
namespace Klient.Identification
{
    public class GetIdentificationData
    {
        public IdentificationData Do()
        {
            // Nothing is cached: each call reads the settings and the IP address again, and stores
            // the terminal type as its ToString text.
            return new IdentificationData
            {
                Database = Parametry.SubiektDatabase,
                DeviceSerialNumber = Program.SerialNumber,
                DeviceType = Program.TypTerminala.ToString(),
                IpAddress = new IpAddress().GetAsString(),
                SqlServer = Parametry.SubiektSqlServer,
                SqlUserName = Parametry.SubiektSqlUserName,
                SqlUserPassword = Parametry.SubiektSqlUserPassword,
                SubiektUserName = Parametry.SubiektUserName,
                SubiektUserPassword = Parametry.SubiektUserPassword,
                SubiektUserSurname = Parametry.SubiektUserSurname,
                IntegratedSecurity = Parametry.SubiektDatabaseIntegratedSecurity
            };
        }
    }
}
