/*
 * Checks SQL Server connection parameters by opening and at once closing a connection. It then
 * tells registered observers either SuccesfullConnectedToSqlServer with no data or
 * SqlServerErrorConnected with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace PriraTro
{
    public class TestConnectionToDatabase:IObserverObject
    {
        List<IWatchingObject> _obserwers=new List<IWatchingObject>();

        public void Do(DatabaseConnectionParameters databaseConnectionParameters)
        {
            // The connection string is built before the try, so an exception from a builder
            // property reaches the caller and no observer hears of it.
            var sqlConnectionBuilder = new SqlConnectionStringBuilder();
            sqlConnectionBuilder.DataSource = databaseConnectionParameters.Server;
            sqlConnectionBuilder.UserID = databaseConnectionParameters.UserID;
            sqlConnectionBuilder.Password = databaseConnectionParameters.Password;
            sqlConnectionBuilder.IntegratedSecurity = databaseConnectionParameters.IntegratedSecurity;
            sqlConnectionBuilder.InitialCatalog = databaseConnectionParameters.InitialCatalog;

            SqlConnection sqlConnection =new SqlConnection(sqlConnectionBuilder.ConnectionString.ToString());
            try
            {
                // An exception thrown by an observer during the success notice is also caught here
                // and then sent to the observers as a connection error.
                sqlConnection.Open();
                sqlConnection.Close();
                InformObserwers(Information.SuccesfullConnectedToSqlServer, null);
            }
            catch (Exception ex)
            {
                InformObserwers(Information.SqlServerErrorConnected, ex.Message);
            }
            sqlConnection.Dispose();
        }

        private void InformObserwers(Information information, object objectData)
        {
            foreach (var observer in _obserwers)
            {
                observer.Update(information, objectData);
            }
        }

        public void AddObserver(IWatchingObject observer)
        { 
            // Observers are called in the order they were added; adding one twice makes it hear
            // each notice twice, and DeleteObserver removes one occurrence.
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        { 
            _obserwers.Remove(observer);
        }

    }
}
