using System;
using System.Threading;
using serwer;
using SubiektGTDatabase;
using Xunit;

namespace tests
{
    public class DatabaseAPITests
    {
        private static readonly string[] zrodlo = { "zrodlo", "z_Id" };

        private DatabaseAPI Przygotuj()
        {
            Baza.Nowa();
            DatabaseAPI dba = Baza.Zaloguj();
            dba.ca.RunSQL("CREATE TABLE zrodlo (z_Id int PRIMARY KEY, z_Nazwa varchar(20))", dba.podmiot);
            dba.ca.RunSQL("CREATE TABLE zalezna (zl_Id int, zl_IdZrodla int)", dba.podmiot);
            dba.ca.RunSQL("CREATE TABLE zdarzenia (zd_Opis varchar(20))", dba.podmiot);
            Baza.Sql("INSERT INTO zrodlo VALUES (1, 'a'), (2, 'b')");
            Baza.Sql("INSERT INTO zalezna VALUES (10, 1)");
            return dba;
        }

        /// <summary>
        /// Zmiana po krótkiej przerwie, żeby czas modyfikacji (datetime) był na pewno późniejszy.
        /// </summary>
        private static void Zmien(string sql)
        {
            // The modification time is datetime, counted in 1/300 s (about 3.33 ms). Twenty
            // milliseconds is six such ticks, so the next change always gets a strictly later
            // time.
            Thread.Sleep(20);
            Baza.Sql(sql);
        }

        private static int Wyzwalacze()
        {
            // Counts every trigger in the database. The tests compare this before and after
            // repeating a create, to prove a second create adds none.
            return (int)Baza.Sql("SELECT COUNT(*) FROM sysobjects WHERE xtype='TR'");
        }

        [Theory]
        [InlineData(Aplikacja.SUBIEKTGT)]
        [InlineData(Aplikacja.NAVIREO)]
        public void LogujeSieIZnajdujeOperatora(Aplikacja aplikacja)
        {
            Baza.Nowa();
            Parameters.Aplikacja = aplikacja;
            DatabaseAPI dba = Baza.Zaloguj();

            Assert.Equal(3, dba.userIdentId);
            Assert.Equal(4, dba.idKasy);
            Assert.Equal(1, dba.magazynId);
            Assert.Equal("JK", dba.userIdent);
            // SUBIEKTGT fills kontrahenci and NAVIREO fills kontrahenciManager, so each case
            // checks the member its application uses.
            Assert.NotNull(aplikacja == Aplikacja.SUBIEKTGT ? (object)dba.kontrahenci : dba.kontrahenciManager);
            dba.Dispose();
            Assert.Null(dba.sgt);
        }

        [Fact]
        public void NieznanyOperatorNieLogujeSie()
        {
            Baza.Nowa();
            Assert.ThrowsAny<Exception>(() => new DatabaseAPI(Parameters.SerwerSQL, Parameters.Podmiot, "Anna", "Nowak", 1, "", ""));
        }

        [Fact]
        public void UpdateUserInfoOdswiezaKaseINazwe()
        {
            Baza.Nowa();
            DatabaseAPI dba = Baza.Zaloguj();
            // With an empty first name the expected operator name is the surname alone.
            Baza.Sql("UPDATE pd_Uzytkownik SET uz_IdKasy = 9, uz_Imie = '' WHERE uz_Id = 3");

            Assert.True(dba.UpdateUserInfo());
            Assert.Equal(9, dba.idKasy);
            Assert.Equal("Kowalski", dba.nazwaOperatora);

            // With the operator row gone, UpdateUserInfo must report false and keep the cash desk
            // read before (9).
            Baza.Sql("DELETE FROM pd_Uzytkownik");
            Assert.False(dba.UpdateUserInfo());
            Assert.Equal(9, dba.idKasy);
        }

        [Fact]
        public void ModtimeTriggersZapisujaZmianyIUsunieciaRekordowITabelZaleznych()
        {
            DatabaseAPI dba = Przygotuj();
            dba.createModtimeTriggers(zrodlo, new[] { new[] { "zalezna", "zl_IdZrodla" } });
            int wyzwalacze = Wyzwalacze();
            Assert.Equal(0, dba.checkObjectModtime(zrodlo, new[] { 1 }));

            Zmien("INSERT INTO zrodlo VALUES (3, 'c')");
            // A newly inserted record must still read 0; only changes and deletions of existing
            // records are recorded.
            Assert.Equal(0, dba.checkObjectModtime(zrodlo, new[] { 3 }));

            Zmien("UPDATE zrodlo SET z_Nazwa = 'x' WHERE z_Id = 1");
            long poZmianie = dba.checkObjectModtime(zrodlo, new[] { 1 });
            Assert.True(poZmianie > 0);
            // Record 2 was not touched by the update, so it stays 0.
            Assert.Equal(0, dba.checkObjectModtime(zrodlo, new[] { 2 }));

            // The dependent row points at record 1 (zl_IdZrodla = 1), so changing it must move
            // record 1's time past the direct change.
            Zmien("UPDATE zalezna SET zl_Id = 11");
            long poZmianieZaleznej = dba.checkObjectModtime(zrodlo, new[] { 1 });
            Assert.True(poZmianieZaleznej > poZmianie);

            Zmien("DELETE FROM zalezna");
            Assert.True(dba.checkObjectModtime(zrodlo, new[] { 1 }) > poZmianieZaleznej);
            Zmien("DELETE FROM zrodlo WHERE z_Id = 2");
            // A deleted record must still report the time of its deletion.
            Assert.True(dba.checkObjectModtime(zrodlo, new[] { 2 }) > 0);

            dba.createModtimeTriggers(zrodlo, new[] { new[] { "zalezna", "zl_IdZrodla" } });
            Assert.Equal(wyzwalacze, Wyzwalacze());
        }

        [Fact]
        public void ModtimeTriggersPrzezTabeleLaczacaZapisujaZmianyIUsuniecia()
        {
            DatabaseAPI dba = Przygotuj();
            dba.ca.RunSQL("CREATE TABLE pozycja (p_Id int, p_IdZaleznej int)", dba.podmiot);
            Baza.Sql("INSERT INTO pozycja VALUES (100, 10)");
            // Five names: the dependent table, its key, its link to the source, the linking table,
            // and that table's link to the dependent key.
            dba.createModtimeTriggers(zrodlo, new[] { new[] { "zalezna", "zl_Id", "zl_IdZrodla", "pozycja", "p_IdZaleznej" } });

            Zmien("UPDATE pozycja SET p_Id = 101");
            long poZmianie = dba.checkObjectModtime(zrodlo, new[] { 1 });
            Assert.True(poZmianie > 0);
            Zmien("DELETE FROM pozycja");
            long poUsunieciu = dba.checkObjectModtime(zrodlo, new[] { 1 });
            Assert.True(poUsunieciu > poZmianie);
            Zmien("DELETE FROM zalezna");
            Assert.True(dba.checkObjectModtime(zrodlo, new[] { 1 }) > poUsunieciu);
        }

        [Fact]
        public void TablicaTriggerZapisujeKazdaZmianeTabeli()
        {
            DatabaseAPI dba = Przygotuj();
            dba.createTablicaTrigger("zrodlo");
            int wyzwalacze = Wyzwalacze();
            Assert.Equal(0, dba.checkTablicaModtime("zrodlo"));

            Zmien("INSERT INTO zrodlo VALUES (3, 'c')");
            long poWstawieniu = dba.checkTablicaModtime("zrodlo");
            Assert.True(poWstawieniu > 0);
            Zmien("UPDATE zrodlo SET z_Nazwa = 'x'");
            long poZmianie = dba.checkTablicaModtime("zrodlo");
            Assert.True(poZmianie > poWstawieniu);
            Zmien("DELETE FROM zrodlo WHERE z_Id = 3");
            Assert.True(dba.checkTablicaModtime("zrodlo") > poZmianie);
            Assert.Equal(0, dba.checkTablicaModtime("zalezna"));

            dba.createTablicaTrigger("zrodlo");
            Assert.Equal(wyzwalacze, Wyzwalacze());
        }

        [Fact]
        public void CreateTriggerPomijaIstniejacaNazwe()
        {
            DatabaseAPI dba = Przygotuj();
            Assert.False(dba.triggerExists("tr_zrodlo_zdarzenia"));

            // The second call with the same name is skipped, so 'inna' and 'inne' must never be
            // recorded.
            dba.createTrigger("tr_zrodlo_zdarzenia", "zrodlo", "UPDATE", "INSERT INTO zdarzenia VALUES ('zmiana')");
            dba.createTrigger("tr_zrodlo_zdarzenia", "zrodlo", "UPDATE", "INSERT INTO zdarzenia VALUES ('inna')");
            dba.CreateTrigger("tr_zrodlo_usuniecie", "CREATE TRIGGER tr_zrodlo_usuniecie ON zrodlo FOR DELETE AS INSERT INTO zdarzenia VALUES ('usuniecie')");
            dba.CreateTrigger("tr_zrodlo_usuniecie", "CREATE TRIGGER tr_zrodlo_usuniecie ON zrodlo FOR DELETE AS INSERT INTO zdarzenia VALUES ('inne')");
            // The name lookup ignores case.
            Assert.True(dba.triggerExists("TR_ZRODLO_ZDARZENIA"));

            Baza.Sql("UPDATE zrodlo SET z_Nazwa = 'x' WHERE z_Id = 1");
            Baza.Sql("DELETE FROM zrodlo WHERE z_Id = 2");
            Assert.Equal("zmiana,usuniecie", Baza.Sql("SELECT string_agg(zd_Opis, ',') FROM zdarzenia"));
        }
    }
}
