/*
 * Finds the databases on one SQL Server that carry a database-level extended property inspdm with
 * the value 'true'. Do opens one connection from the given parameters and reads the names of all
 * ONLINE databases from master. It then switches that same connection into each name in turn and
 * runs the property query there. A failed open is sent to registered observers as
 * SqlServerErrorConnected rather than thrown. Errors during the scan end it silently, so the
 * caller gets the names found so far, possibly none.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro
{
    public class GetDatabases : IObserverObject
    {
        public List<string> Do(DatabaseConnectionParameters databaseConnectionParameters)
        {
            SqlConnectionStringBuilder Csb = new SqlConnectionStringBuilder();
            Csb.DataSource = databaseConnectionParameters.Server;
            Csb.UserID = databaseConnectionParameters.UserID;
            Csb.Password = databaseConnectionParameters.Password;
            Csb.IntegratedSecurity = databaseConnectionParameters.IntegratedSecurity;
            Csb.InitialCatalog = databaseConnectionParameters.InitialCatalog;
            SqlConnection conn = new SqlConnection(Csb.ConnectionString.ToString());

            List<String> databasesList = new List<string>();

            try
            {             
                conn.Open();

                string stringSQLquery = "SELECT name FROM master.dbo.sysdatabases WHERE databasepropertyex( name, 'status' ) = 'ONLINE'";
                // With every argument NULL, fn_listextendedproperty lists properties of the
                // current database, so this one command answers for whichever database
                // ChangeDatabase last selected.
                string stringSubiektQuery = "SELECT name, value FROM ::fn_listextendedproperty( NULL, NULL, NULL, NULL, NULL, NULL, NULL ) WHERE name = 'inspdm' and convert(sysname, value) = 'true'";

                SqlCommand SQLquery = new SqlCommand(stringSQLquery, conn);
                SqlCommand Subiektquery = new SqlCommand(stringSubiektQuery, conn);
                try
                {                    
                    var dataReaderQuery = SQLquery.ExecuteReader();
                    SqlDataReader sqlDataReader;

                    // Names are buffered and the reader is closed before the loop, because the
                    // connection cannot run another command or switch database while that reader
                    // is still open.
                    string[] tableSql = new string[256];
                    int sqlTableCount = 0;

                    while (dataReaderQuery.Read())
                    {
                        tableSql[sqlTableCount] = dataReaderQuery[0].ToString();
                        sqlTableCount++;
                    }
                    dataReaderQuery.Close();

                    for (int x = 0; x < sqlTableCount; x++)
                    {
                        // A database this login cannot open is left out, and the scan goes on.
                        try { conn.ChangeDatabase(tableSql[x]); }
                        catch (SqlException) { continue; }
                        sqlDataReader = Subiektquery.ExecuteReader();
                        sqlDataReader.Read();
                        // HasRows is true when the query matched at least one property row,
                        // whatever Read returned.
                        if (sqlDataReader.HasRows == true)
                            databasesList.Add(tableSql[x]);
                        sqlDataReader.Close();
                    }
                }
                catch { }

                SQLquery.Dispose();
                Subiektquery.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                InformObserwers(Information.SqlServerErrorConnected, ex.Message);
            }
            // Disposal sits outside both try blocks, so it also runs after a failed Open.
            conn.Dispose();
            return databasesList;
        }

        /// <summary>
        /// Calls Update on each registered observer in the order they were added; AddObserver does
        /// not check for duplicates, so an observer added twice is notified twice.
        /// </summary>
        private void InformObserwers(Information information, object objectData)
        {
            foreach (IWatchingObject observer in _obserwers)
            {
                observer.Update(information, objectData);
            }
        }

        #region Implementacja wzorca projektowego OBSERWATOR
        List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
        #endregion
    }
}
