/*
 * Plain holder for SQL Server connection settings: server, login, password, database name and
 * whether integrated security is used.
 */
namespace PriraTro
{
    public class DatabaseConnectionParameters
    {
        public string Server { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public string InitialCatalog { get; set; }
        public bool IntegratedSecurity { get; set; }        
    }
}
