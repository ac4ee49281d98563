using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using serwer;
using SubiektGTDatabase;

namespace tests
{
    /// <summary>
    /// Nowa baza podmiotu na zastępczym SQL Server (stubs/start-db.sh) i ustawienia serwera wskazujące na nią.
    /// </summary>
    static class Baza
    {
        public static string Repozytorium()
        {
            DirectoryInfo katalog = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the build output to the first ancestor holding stubs/start-db.sh. With
            // none, Parent becomes null at the filesystem root and the loop throws.
            while (!File.Exists(Path.Combine(katalog.FullName, "stubs", "start-db.sh")))
                katalog = katalog.Parent;
            return katalog.FullName;
        }

        public static void Nowa()
        {
            // Empties the SqlClient pools, so connections still pooled from an earlier test are
            // closed rather than reused.
            SqlConnection.ClearAllPools();
            // Eight hex digits of a new GUID give each call its own database, e.g. TEST_3f2a9c1b,
            // so tests share no rows or triggers.
            string podmiot = "TEST_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Process skrypt = Process.Start(new ProcessStartInfo("bash", Path.Combine(Repozytorium(), "stubs", "start-db.sh") + " " + podmiot) { UseShellExecute = false });
            skrypt.WaitForExit();
            if (skrypt.ExitCode != 0)
                throw new Exception("start-db.sh: " + skrypt.ExitCode);
            Parameters.LoggerEnabled = true;
            Parameters.Aplikacja = Aplikacja.SUBIEKTGT;
            Parameters.Autentykacja = (int)InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
            // Same address and login as the connection strings in Sql and masterConnectionString
            // below; all three must change together.
            Parameters.SerwerSQL = "127.0.0.1,14330";
            Parameters.LoginSQL = "sa";
            Parameters.HasloSQL = "sa";
            Parameters.Podmiot = Parameters.PodmiotTmp = podmiot;
            // Mono czyta ustawienia z pliku programu startowego, tutaj więc test podaje je sam.
            ApplicationSettingsBase ustawienia = (ApplicationSettingsBase)typeof(ConnectionAPI).Assembly
                .GetType("libraryForClientAndServer.Properties.Settings").GetProperty("Default").GetValue(null);
            ustawienia["masterConnectionString"] = "Data Source=127.0.0.1,14330;Initial Catalog=master;User ID=sa;Password=sa";
        }

        /// <summary>
        /// Polecenie z parametrami @p0, @p1, ... w bazie podmiotu; zwraca pierwszą wartość wyniku.
        /// </summary>
        public static object Sql(string sql, params object[] wartosci)
        {
            using (SqlConnection cn = new SqlConnection("Data Source=127.0.0.1,14330;Initial Catalog=" + Parameters.Podmiot + ";User ID=sa;Password=sa"))
            {
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                for (int i = 0; i < wartosci.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        public static object[] Kolumna(DataTable tabela, int kolumna)
        {
            return tabela.Rows.Cast<DataRow>().Select(r => r[kolumna]).ToArray();
        }

        /// <summary>
        /// Operator Jan Kowalski (uz_Id 3, kasa 4, magazyn 1) i DatabaseAPI zalogowane jako on.
        /// </summary>
        public static DatabaseAPI Zaloguj()
        {
            Sql("INSERT INTO pd_Uzytkownik (uz_Id, uz_IdKasy, uz_IdMagazynu, uz_Identyfikator, uz_Imie, uz_Nazwisko) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                3, 4, 1, "JK", "Jan", "Kowalski");
            return new DatabaseAPI(Parameters.SerwerSQL, Parameters.Podmiot, "Jan", "Kowalski", 3, "", "");
        }
    }
}
