/*
 * Copies fields of an incoming KomunikatClass into a SubiektIdentificationData by fixed position:
 * Pole04 to Pole07 give the database, server and SQL login and password, Pole08 to Pole10 the
 * user's name, password and surname, and ValueBool the integrated security flag.
 */
using PriraTro.Identification;

namespace PriraTro
{
    public class IdentificationDataFromCommunique
    {
        public SubiektIdentificationData Get(KomunikatClass communique)
        {
            SubiektIdentificationData data = new SubiektIdentificationData();
            data.Database = communique.Pole04;
            data.SqlServer = communique.Pole05;
            data.SqlUserName = communique.Pole06;
            data.SqlUserPassword = communique.Pole07;
            data.SubiektUserName = communique.Pole08;
            data.SubiektUserPassword = communique.Pole09;
            data.SubiektUserSurname = communique.Pole10;
            data.IntegratedSecurity = communique.ValueBool;
            return data;
        }
    }
}
