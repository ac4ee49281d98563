using System;
using System.Diagnostics;
using System.IO;
using serwer;
using Xunit;

namespace tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("SUBIEKTGT", "INIT_EX", "Licencja.OdswiezStatusLicencji")]
        [InlineData("2", "UST_EX", "Parameters.Wczytaj")]
        public void StartNieMijaBramkiLicencji(string aplikacja, string znacznik, string miejsce)
        {
            // The database is recreated so that anything found by the final count could only come
            // from this start.
            Baza.Nowa();
            string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(katalog);
            // Copying the server into its own temporary folder lets the test write a private
            // Serwer.exe.config next to it.
            foreach (string plik in new[] { "Serwer.exe", "HostStandIns.dll" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plik), Path.Combine(katalog, plik));
            string ustawienia = File.ReadAllText(Path.Combine(Baza.Repozytorium(), "Serwer", "App.config"));
            // The quoted placeholders are swapped for the test entity and the application value of
            // each case.
            File.WriteAllText(Path.Combine(katalog, "Serwer.exe.config"), ustawienia.Replace("\"MOBILNY\"", "\"" + Parameters.Podmiot + "\"")
                .Replace("\"SUBIEKTGT\"", "\"" + aplikacja + "\""));

            Process serwer = Process.Start(new ProcessStartInfo("mono", Path.Combine(katalog, "Serwer.exe")) { UseShellExecute = false });
            // The process must end by itself within 60 seconds.
            Assert.True(serwer.WaitForExit(60000));

            // Exit code 1 plus the tag and method in bledySerwera.txt show where the start
            // stopped.
            Assert.Equal(1, serwer.ExitCode);
            string log = File.ReadAllText(Path.Combine(katalog, "bledySerwera.txt"));
            Assert.Contains(znacznik, log);
            Assert.Contains(miejsce, log);
            // No triggers, mobilnySubiekt objects or _modtime objects may remain after a stopped
            // start.
            Assert.Equal(0, (int)Baza.Sql("SELECT COUNT(*) FROM sysobjects WHERE xtype = 'TR' OR name LIKE 'mobilnySubiekt%' OR name LIKE '%_modtime'"));
        }
    }
}
