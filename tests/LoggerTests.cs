using System;
using System.IO;
using Common;
using org.fg.sORB;
using serwer;
using Xunit;

namespace tests
{
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own directory, deleted in Dispose.
        /// </summary>
        private readonly string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string plik;

        public LoggerTests()
        {
            Directory.CreateDirectory(katalog);
            plik = Path.Combine(katalog, "log.txt");
            StaleSerwer.error_file = plik;
            Parameters.LoggerEnabled = true;
        }

        public void Dispose()
        {
            // LoggerEnabled is static and one test turns it off, so it is restored for the rest.
            Parameters.LoggerEnabled = true;
            Directory.Delete(katalog, true);
        }

        [Fact]
        public void WpisMaTagKomunikatIWyjatek()
        {
            Logger.ErrorMsg(Logger.Tags.CONN_API_EX, "zapytanie", new InvalidOperationException("brak połączenia"));
            Logger.ErrorMsg(Logger.Tags.SER_DESER, "String expected");

            // The file starts with a byte order mark, which is stripped before splitting on the
            // dash separator.
            string[] wpisy = File.ReadAllText(plik).TrimStart('\uFEFF').Split(new[] { "----------------------------------------" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.StartsWith("CONAPI_EX", wpisy[0]);
            Assert.Contains("\tzapytanie", wpisy[0]);
            Assert.Contains("brak połączenia", wpisy[0]);
            // Every entry after the first begins with a line break that follows the separator.
            Assert.StartsWith(Environment.NewLine + "SER_DES", wpisy[1]);
        }

        [Fact]
        public void WylaczonyNicNieZapisuje()
        {
            Parameters.LoggerEnabled = false;
            Logger.ErrorMsg(Logger.Tags.OTHER, "nic");
            Assert.False(File.Exists(plik));
        }

        [Fact]
        public void PoPelnymPlikuPiszeDoKolejnejCzesci()
        {
            // Enough entries to fill the file, after which the logger points error_file at a
            // log_partN file.
            for (int i = 0; i <= 50001; i++)
                Logger.ErrorMsg(Logger.Tags.OTHER, "wpis " + i);

            Assert.Matches(@"log_part\d+\.txt$", StaleSerwer.error_file);
            Assert.Contains("wpis 50001", File.ReadAllText(StaleSerwer.error_file));
            Assert.DoesNotContain("wpis 50001", File.ReadAllText(plik));
        }
    }
}
