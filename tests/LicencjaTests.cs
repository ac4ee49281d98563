using System;
using System.IO;
using System.Linq;
using APIUzytkownikow;
using Common;
using serwer;
using SubiektGTDatabase;
using Xunit;

namespace tests
{
    public class LicencjaTests
    {
        [Theory]
        [InlineData(Aplikacja.SUBIEKTGT)]
        [InlineData(Aplikacja.NAVIREO)]
        public void BramkaOdmawiaBezLicencji(Aplikacja aplikacja)
        {
            Baza.Nowa();
            Parameters.Aplikacja = aplikacja;
            // A unique log file, so the message check sees only this test's output.
            StaleSerwer.error_file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

            Assert.ThrowsAny<Exception>(() => Licencja.RefreshLicenseAndTryRunApp(Parameters.Podmiot));
            if (aplikacja == Aplikacja.SUBIEKTGT)
            {
                Assert.False(Licencja.SprawdzLicencjeGTPodmiotu());
                Assert.Contains("Brak licencji.", File.ReadAllText(StaleSerwer.error_file));
            }
        }

        [Fact]
        public void LiczyStanowiskaWedlugAktywnychUzytkownikow()
        {
            Baza.Nowa();
            new UzytkownicyAPI(new ConnectionAPI()).createMobilnySubiektUzytkownicyTable(Parameters.Podmiot);
            Baza.Sql("INSERT INTO mobilnySubiektUzytkownicy (msu_Id, msu_Aktywny) VALUES (1, 1), (2, 1), (3, 0)");
            // The licence counters are static and carry over between tests, so they are reset
            // here.
            Licencja.MaxLicenseCount = 2;
            Licencja.currentLicenseCount = 0;

            Assert.True(Licencja.isUnusedLicense(true));
            Assert.False(Licencja.isUnusedLicense(false));
            // With a limit of 2 and two active users, three calls succeed and the fourth fails.
            Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(i => Licencja.UseOneLicense()).ToArray());
            Licencja.ReleaseLicense();
            Assert.True(Licencja.UseOneLicense());

            Baza.Sql("UPDATE mobilnySubiektUzytkownicy SET msu_Aktywny = 1 WHERE msu_Id = 3");
            Licencja.currentLicenseCount = 0;
            // Three active users exceed the limit of 2, so even a reset counter gets no licence.
            Assert.False(Licencja.UseOneLicense());
            Assert.False(Licencja.isUnusedLicense(true));
        }
    }
}
