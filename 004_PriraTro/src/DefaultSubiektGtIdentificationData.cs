/*
 * Builds a SubiektIdentificationData from the static Parametry settings, copying the SQL server,
 * database and login, the integrated-security flag, and the Subiekt user data.
 */
using PriraTro.Identification;

namespace PriraTro
{
    public class DefaultSubiektGtIdentificationData
    {
        public SubiektIdentificationData Get()
        {
            SubiektIdentificationData subiektIdentificationData = new SubiektIdentificationData();

            subiektIdentificationData.Database = Parametry.SQL_Database;
            subiektIdentificationData.SqlServer = Parametry.SQL_Server;
            subiektIdentificationData.SqlUserName = Parametry.SQL_User;
            subiektIdentificationData.SqlUserPassword = Parametry.SQL_Password;
            // SbUser goes to SubiektUserName and SbUser2 to SubiektUserSurname;
            // RunningSubiektGtBasedOnIdentificationData later joins them as surname, a space, then
            // name.
            subiektIdentificationData.SubiektUserName = Parametry.SbUser;
            subiektIdentificationData.SubiektUserSurname = Parametry.SbUser2;
            subiektIdentificationData.SubiektUserPassword = Parametry.SbPassword;
            subiektIdentificationData.IntegratedSecurity = Parametry.SQL_NTAuthority;

            return subiektIdentificationData;
        }
    }
}
