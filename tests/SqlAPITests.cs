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
            api.saveGUIDInDataBase("6f1e'9c2a", Parameters.Podmiot);

            Assert.Equal("6f1e'9c2a", api.getGUIDFromDataBase(Parameters.Podmiot));
        }
    }
}
