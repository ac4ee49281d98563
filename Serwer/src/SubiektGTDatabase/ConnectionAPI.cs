using System;
using System.Data;
using System.Data.SqlClient;
using org.fg.sORB;
using serwer;

namespace SubiektGTDatabase
{
    /// <summary>
    /// Połączenia SQL z serwerem z ustawień (Parameters.SerwerSQL); bazą jest podany podmiot.
    /// ConnectionAPI(true) łączy się przez masterConnectionString z pliku konfiguracyjnego.
    /// </summary>
    public class ConnectionAPI
    {
        /// <summary>
        /// False by default, so the parameterless constructor builds a connection string for each
        /// podmiot.
        /// </summary>
        private bool master;

        public ConnectionAPI()
        {
        }

        public ConnectionAPI(bool master)
        {
            this.master = master;
        }

        private string ConnectionString(string podmiot)
        {
            // The master string is taken whole from settings, so podmiot is ignored and the
            // database is whichever one that string names.
            if (master)
                return libraryForClientAndServer.Properties.Settings.Default.masterConnectionString;
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = Parameters.SerwerSQL;
            csb.InitialCatalog = podmiot;
            // Autentykacja holds the enum's number. Any value other than Windows falls back to SQL
            // login and password.
            if (Parameters.Autentykacja == (int)InsERT.AutentykacjaEnum.gtaAutentykacjaWindows)
                csb.IntegratedSecurity = true;
            else
            {
                csb.UserID = Parameters.LoginSQL;
                csb.Password = Parameters.HasloSQL;
            }
            return csb.ConnectionString;
        }

        /// <summary>
        /// To samo połączenie (z bazą Parameters.Podmiot) w postaci OLE DB dla ADODB.
        /// </summary>
        public string ConnectionStringForADODB()
        {
            // Always uses Parameters.Podmiot, whatever database other calls use.
            return "Provider=SQLOLEDB;" + ConnectionString(Parameters.Podmiot);
        }

        public void AcquireConnectionAndCommand(string podmiot, out SqlConnection connection, out SqlCommand command)
        {
            connection = new SqlConnection(ConnectionString(podmiot));
            try
            {
                connection.Open();
            }
            catch (Exception e)
            {
                Logger.ErrorMsg(Logger.Tags.CONN_API_EX, "AcquireConnectionAndCommand: " + podmiot, e);
                // Dispose here, because the caller receives no connection to release when Open
                // throws.
                connection.Dispose();
                throw;
            }
            command = connection.CreateCommand();
        }

        /// <summary>
        /// Nulls the caller's references, so releasing twice does nothing the second time.
        /// </summary>
        public void ReleaseConnectionAndCommand(ref SqlConnection connection, ref SqlCommand command)
        {
            if (command != null)
            {
                command.Dispose();
                command = null;
            }
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// One connection per call. It is opened, used by akcja, then released even when akcja
        /// throws. Errors are logged with the SQL text and rethrown.
        /// </summary>
        private T Wykonaj<T>(string sql, string podmiot, Func<SqlCommand, T> akcja)
        {
            SqlConnection cn;
            SqlCommand cmd;
            AcquireConnectionAndCommand(podmiot, out cn, out cmd);
            try
            {
                cmd.CommandText = sql;
                // akcja must be finished with the command before it returns, since the connection
                // is closed in finally.
                return akcja(cmd);
            }
            catch (Exception e)
            {
                Logger.ErrorMsg(Logger.Tags.CONN_API_EX, sql, e);
                throw;
            }
            finally
            {
                ReleaseConnectionAndCommand(ref cn, ref cmd);
            }
        }

        public void RunSQL(string sql, string podmiot)
        {
            Wykonaj(sql, podmiot, cmd => cmd.ExecuteNonQuery());
        }

        public DataTable RunSqlQuery(string sql, string podmiot)
        {
            return Wykonaj(sql, podmiot, cmd =>
            {
                DataTable tabela = new DataTable();
                new SqlDataAdapter(cmd).Fill(tabela);
                return tabela;
            });
        }

        /// <summary>
        /// Najwyżej pierwszy wiersz wyniku; pusta tabela, gdy nie ma żadnego.
        /// </summary>
        public DataTable RunSqlQuerySingleRow(string sql, string podmiot)
        {
            return Wykonaj(sql, podmiot, cmd =>
            {
                DataTable tabela = new DataTable();
                // Skips no rows and keeps at most one; the query itself still runs in full.
                new SqlDataAdapter(cmd).Fill(0, 1, tabela);
                return tabela;
            });
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza; null, gdy nie ma wiersza.
        /// </summary>
        public object RunSqlQueryScalar(string sql, string podmiot)
        {
            // Also DBNull when the first value is SQL NULL.
            return Wykonaj(sql, podmiot, cmd => cmd.ExecuteScalar());
        }

        public bool TableExists(string table, string podmiot)
        {
            // The name is passed as a parameter value. Only user tables (xtype 'U') are counted.
            return Wykonaj("SELECT COUNT(*) FROM sysobjects WHERE xtype='U' AND name=@name", podmiot, cmd =>
            {
                cmd.Parameters.AddWithValue("@name", table);
                return (int)cmd.ExecuteScalar() > 0;
            });
        }
    }
}
