using System;
using SubiektGTDatabase;
using org.fg.sORB;

namespace APIUzytkownikow
{
    /// <summary>
    /// Użytkownicy terminali mobilnych w bazie podmiotu (tabela mobilnySubiektUzytkownicy).
    /// </summary>
    public class UzytkownicyAPI
    {
        private ConnectionAPI dba;

        public UzytkownicyAPI(ConnectionAPI api)
        {
            dba = api;
        }

        public void createMobilnySubiektUzytkownicyTable(string podmiot)
        {
            try
            {
                // Fails if the table already exists, because there is no existence check here.
                // Program calls TableExists before calling this.
                dba.RunSQL("CREATE TABLE mobilnySubiektUzytkownicy(msu_Id int NOT NULL PRIMARY KEY, msu_Aktywny int NOT NULL DEFAULT 1)", podmiot);
            }
            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.UZYTKOWNICYAPI_EX, "createMobilnySubiektUzytkownicyTable", e); throw; }
        }

        /// <summary>
        /// Liczba aktywnych użytkowników mobilnych w bazie podmiotu.
        /// </summary>
        public int getActiveMobile(string podmiot)
        {
            try
            {
                // COUNT(*) is a SQL int, so the unboxing cast holds. If the table is missing, this
                // throws and the error is logged.
                return (int)dba.RunSqlQueryScalar("SELECT COUNT(*) FROM mobilnySubiektUzytkownicy WHERE msu_Aktywny = 1", podmiot);
            }
            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.UZYTKOWNICYAPI_EX, "getActiveMobile", e); throw; }
        }
    }
}
