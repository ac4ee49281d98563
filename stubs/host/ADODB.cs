// Stand-in for ADO's Connection (the ADODB COM library that Windows provides). Open takes an
// OLE DB connection string and opens the SQL Server connection it names through System.Data.SqlClient.
using System.Data.Common;
using System.Data.SqlClient;

namespace ADODB
{
    public class Connection
    {
        private SqlConnection polaczenie;

        public void Open(string ConnectionString)
        {
            DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
            oleDb.ConnectionString = ConnectionString;
            oleDb.Remove("Provider");
            polaczenie = new SqlConnection(oleDb.ConnectionString);
            polaczenie.Open();
        }

        public void Close()
        {
            if (polaczenie != null)
                polaczenie.Close();
            polaczenie = null;
        }
    }

    public class ConnectionClass : Connection
    {
    }
}
