/*
 * Keeps one shared SqlConnection behind a lazily created singleton and opens or closes it,
 * capturing errors instead of throwing them. Connect either takes a connection string or builds
 * one from the Parametry SQL settings. Both overloads set the string and open the connection only
 * when it is not already Open, so a second Connect with a different string keeps the first
 * connection. Results come back as booleans. Error is cleared at the start of every Connect and
 * Disconnect, and it holds the exception message after a failed Connect.
 */
using System;
using System.Data.SqlClient;

namespace PriraTro
{
    public class SqlConnecter
    {
        private static SqlConnecter instancja;

        private SqlConnection _sqlConnection;
        private string _error;

        private static SqlConnecter _instancja { get { return instancja; } set { instancja = value; } }

        private SqlConnecter()
        {
            SqlConnection = new SqlConnection();
        }

        /// <summary>
        /// The public setter can replace the connection object, and later Connect and Disconnect
        /// calls then act on the new one.
        /// </summary>
        public SqlConnection SqlConnection { get { return _sqlConnection; } set { _sqlConnection = value; } }
        public string Error { get { return _error; } set { _error = value; } }

        public static SqlConnecter Instancja
        {
            get
            {
                if (_instancja == null)
                {
                    _instancja = new SqlConnecter();
                }

                return _instancja;
            }
        }

        public bool Connect(string connectionString)
        {
            bool _polaczono = true;
            Error = string.Empty;

            // Only the Open state skips this block. Any other state sets the string and calls
            // Open. Setting ConnectionString on a connection that is not Closed throws, and that
            // message ends up in Error.
            if (SqlConnection.State != System.Data.ConnectionState.Open)
            {
                try
                {
                    SqlConnection.ConnectionString = connectionString;
                    SqlConnection.Open();
                }
                catch (Exception exc)
                {
                    _polaczono = false;
                    Error = exc.Message;
                }
            }

            return _polaczono;
        }

        public bool Connect()
        {
            bool _polaczono = true;
            Error = string.Empty;

            if (SqlConnection.State != System.Data.ConnectionState.Open)
            {
                try
                {
                    

                    SqlConnection.ConnectionString = GetConnectionString();

                    SqlConnection.Open();

                }
                catch (Exception exc)
                {
                    _polaczono = false;
                    Error = exc.Message;
                }
            }

            return _polaczono;
        }

        private string GetConnectionString()
        {
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
            // When SQL_NTAuthority is true, the built string uses the Windows account, and UserID
            // and Password are not used for the login.
            connectionString.DataSource = Parametry.SQL_Server;
            connectionString.UserID = Parametry.SQL_User;
            connectionString.Password = Parametry.SQL_Password;
            connectionString.IntegratedSecurity = Parametry.SQL_NTAuthority;

            connectionString.InitialCatalog = Parametry.SQL_Database;

            return connectionString.ToString();
        }

        public bool Disconnect()
        {
            bool _czyRozlaczono = true;
            Error = string.Empty;

            // Any state other than Open is left as it is and counts as success. A failing Close
            // returns false but leaves Error empty.
            if (SqlConnection.State == System.Data.ConnectionState.Open)
            {
                try
                {
                    SqlConnection.Close();
                }
                catch
                {
                    _czyRozlaczono = false;
                }
            }

            return _czyRozlaczono;
        }
    }
}
