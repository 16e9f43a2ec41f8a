/*
 * Lists the SQL Server instances visible on the network through SqlDataSourceEnumerator, as
 * strings usable as a server name.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;

namespace PriraTro
{
    class GetSqlServers
    {
        public List<string> Do()
        {
            List<string> serversList = new List<string>();    
            SqlDataSourceEnumerator serverInstance = SqlDataSourceEnumerator.Instance;
            DataTable servers = serverInstance.GetDataSources();
            foreach (DataRow row in servers.Rows)
            {
                // A default instance has an empty InstanceName and is listed by server name alone;
                // a named one becomes server and instance joined by a backslash, such as
                // PC1\SQLEXPRESS.
                if (row["InstanceName"].ToString().Equals(string.Empty))
                {
                    serversList.Add(row["ServerName"].ToString());
                }
                else
                {
                    serversList.Add(row["ServerName"].ToString() + "\\" + row["InstanceName"].ToString());
                }
            }
            return serversList;
        }
    }
}
