using System;
using System.Data.SqlClient;
using System.IO;
using Common;
using libraryForClientAndServer.DataBaseAPI;
using serwer;
using SubiektGTDatabase;
using Xunit;

namespace tests
{
    public class SqlAPITests
    {
        [Fact]
        public void ZapisujeIOdczytujeGUID()
        {
            Baza.Nowa();
            SqlAPI api = new SqlAPI(new ConnectionAPI());

            api.createMobilnysubiektInformationTable(Parameters.Podmiot);
            Assert.Null(api.getGUIDFromDataBase(Parameters.Podmiot));
            // The apostrophe checks that the value is stored exactly as passed, not truncated or
            // rejected by SQL quoting.
            api.saveGUIDInDataBase("6f1e'9c2a", Parameters.Podmiot);

            Assert.Equal("6f1e'9c2a", api.getGUIDFromDataBase(Parameters.Podmiot));
        }

        [Fact]
        public void BladBazyJestZapisywanyIPrzekazywanyDalej()
        {
            Baza.Nowa();
            StaleSerwer.error_file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            SqlAPI api = new SqlAPI(new ConnectionAPI());
            api.createMobilnysubiektInformationTable(Parameters.Podmiot);

            // Creating the table a second time fails. The error is logged under both tags and then
            // rethrown.
            Assert.Throws<SqlException>(() => api.createMobilnysubiektInformationTable(Parameters.Podmiot));
            string log = File.ReadAllText(StaleSerwer.error_file);
            Assert.Contains("CONAPI_EX", log);
            Assert.Contains("C_DB_EX", log);
        }
    }
}
