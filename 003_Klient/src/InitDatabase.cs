/*
 * Builds the shared connection for mgtol.sdf and has Database create the file if needed, returning
 * false when creation fails.
 */
namespace Klient
{
    using Klient.BazaDanych;

    //**********************************************************************                                
    public class InitDatabase
    {
        public bool Do()
        {
            bool result = true;

            // Must run after Program.ApplicationPath is set and before Database is constructed,
            // because Database copies this connection.
            Program.ConnectionCE = new System.Data.SqlServerCe.SqlCeConnection("Data Source=\"" + Program.ApplicationPath + "\\mgtol.sdf\"" + ";SSCE:Max Buffer Size=256;");

            if (!new Database().Create())
            {
                result = false;
            }

            return result;
        }
    }
}
