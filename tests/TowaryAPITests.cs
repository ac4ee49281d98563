using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using SubiektGTDatabase;
using Towary;
using Xunit;

namespace tests
{
    public class TowaryAPITests
    {
        private readonly DatabaseAPI dba;
        private readonly TowaryAPI api;

        public TowaryAPITests()
        {
            // xUnit builds a new instance for every test, so each test starts on a fresh database.
            Baza.Nowa();
            dba = Baza.Zaloguj();
            api = new TowaryAPI(dba);
        }

        private static void Towar(int id, string symbol, string nazwa, string opis, int grupa, int rodzaj, bool zablokowany = false, bool mobilna = true)
        {
            // The main barcode is "59000000000" plus the id, so id 1 gives "590000000001".
            Baza.Sql("INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_Opis, tw_IdGrupa, tw_Rodzaj, tw_Zablokowany, tw_SprzedazMobilna, tw_JednMiarySprz, tw_PodstKodKresk, tw_Uwagi, tw_PKWiU) "
                + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, 'szt', @p8, '', '')", id, symbol, nazwa, opis, grupa, rodzaj, zablokowany, mobilna, "59000000000" + id);
            Baza.Sql("INSERT INTO xtw_Ewid (twx_IdSource, twx_Entry) VALUES (@p0, @p1)", id, nazwa);
        }

        private static void Stan(int id, int magazyn, decimal stan, decimal rezerwacja)
        {
            Baza.Sql("INSERT INTO tw_Stan (st_TowId, st_MagId, st_Stan, st_StanRez) VALUES (@p0, @p1, @p2, @p3)", id, magazyn, stan, rezerwacja);
        }

        /// <summary>
        /// Kawa sprzedawana w kartonach po 12 sztuk, z cenami, kodami i cechami; herbata bez stanu.
        /// </summary>
        private static void Kawa()
        {
            Towar(1, "KAW-01", "Kawa ziarnista", "arabica", 2, 1);
            Baza.Sql("UPDATE tw__Towar SET tw_JMSprzInna = @p0, tw_JednMiarySprz = 'kart' WHERE tw_Id = 1", true);
            // One carton holds 12 pieces, so quantities below are divided by 12.
            Baza.Sql("INSERT INTO tw_JednMiary (jm_IdTowar, jm_IdJednMiary, jm_Przelicznik) VALUES (1, 'kart', 12)");
            Stan(1, 1, 30, 6);
            Baza.Sql("INSERT INTO tw_Parametr (twp_NazwaCeny1, twp_NazwaCeny2, twp_NazwaCeny4) VALUES ('Detaliczna', 'Hurtowa', 'Specjalna')");
            Baza.Sql("INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto1, tc_CenaBrutto1, tc_CenaNetto2, tc_CenaBrutto2, tc_CenaNetto3, tc_CenaBrutto3) VALUES (1, 10, 12.30, 8, 9.84, 7, 8.61)");
            Baza.Sql("INSERT INTO tw_KodKreskowy (kk_IdTowar, kk_Kod) VALUES (1, '2000000000011'), (1, '2000000000028')");
            Baza.Sql("INSERT INTO tw_CechaTw (cht_IdTowar, cht_IdCecha) VALUES (1, 3), (1, 4)");
            Towar(2, "HER-01", "Herbata czarna", "liściasta", 3, 1);
        }

        [Fact]
        public void PokazujeTowarPoIdIKodzieKreskowym()
        {
            Kawa();

            Obiekty.Towar t = api.ViewTowarDetails("2000000000028");
            Assert.Equal(new object[] { 1, "KAW-01", "Kawa ziarnista", "arabica", 2, 1, "kart", 12m, "590000000001", false },
                new object[] { t.id, t.Symbol, t.Nazwa, t.Opis, t.Grupa, t.Rodzaj, t.Jednostka, t.JednostkaPrzelicznik, t.KodKreskowy, t.Zablokowany });
            // Free stock is (30 - 6) / 12 = 2 cartons, and the reserved 6 give 6 / 12 = 0.5.
            Assert.Equal(2m, t.IloscDostepna);
            Assert.Equal(0.5m, t.IloscZarezerwowana);
            // Keys 1, 2 and 4 match the three price names in tw_Parametr. Price 4 has no value
            // columns in tw_Cena, so it comes back as zeros.
            Assert.Equal(new[] { 1, 2, 4 }, t.Ceny.Keys.Cast<int>().OrderBy(k => k));
            Assert.Equal(new[] { 8m, 9.84m }, new[] { ((Obiekty.Cena)t.Ceny[2]).Netto, ((Obiekty.Cena)t.Ceny[2]).Brutto });
            Assert.Equal(new[] { 0m, 0m }, new[] { ((Obiekty.Cena)t.Ceny[4]).Netto, ((Obiekty.Cena)t.Ceny[4]).Brutto });
            Assert.Equal(new[] { "2000000000011", "2000000000028" }, t.KodyKreskowe.Cast<string>().OrderBy(k => k));
            Assert.Equal(new[] { 3, 4 }, t.Cechy.Cast<int>().OrderBy(c => c));
            Assert.Equal(1, api.ViewTowarDetails("590000000001").id);

            Assert.Equal("Brak danych towaru.", Assert.Throws<Exception>(() => api.ViewTowarDetails("1111111111111")).Message);
            // With an id, the quantities are in base units: 30 - 6 = 24 free and 6 reserved. A
            // good with no stock row gives 0.
            Assert.Equal(24m, api.IloscDostepna(1));
            Assert.Equal(6m, api.IloscZarezerwowana(1));
            Assert.Equal(0m, api.IloscDostepna(2));
            Assert.Equal(0m, api.IloscZarezerwowana(2));
        }

        [Fact]
        public void PokazujeSkladKompletu()
        {
            Kawa();
            Baza.Sql("INSERT INTO tw_Komplet (kpl_IdKomplet, kpl_IdSkladnik, kpl_Liczba) VALUES (10, 1, 2), (10, 2, 1.5)");

            DataTable komplet = api.ViewKompletDetails(10);

            Assert.Equal(new[] { "symbol", "nazwa", "ilosc", "id" }, komplet.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "HER-01", "Herbata czarna", 1.5m, 2 }, komplet.Rows.Cast<DataRow>().Single(r => (int)r["id"] == 2).ItemArray);
            Assert.Equal(2, komplet.Rows.Count);
        }

        [Fact]
        public void WyszukujeTowaryIPodajeJePorcjami()
        {
            // Asking for a portion before any search throws.
            Assert.Throws<Exception>(() => api.GetMoreTowar(0));
            Kawa();
            Stan(2, 1, 0, 0);
            Towar(3, "KAW-02", "Kawa mielona", "robusta", 2, 2);
            Stan(3, 1, 5, 0);
            Towar(4, "CUK-01", "Cukier", "", 2, 1);
            Towar(5, "KAW-03", "Kawa rozpuszczalna", "", 2, 1, zablokowany: true);
            Stan(5, 1, 5, 0);
            Towar(6, "KAW-04", "Kawa zbożowa", "", 2, 1, mobilna: false);
            Stan(6, 1, 5, 0);
            Towar(7, "MLE-01", "Mleko", "", 2, 1);
            Stan(7, 2, 5, 0);

            // The FindTowar argument runs before the lambda body, so GetMoreTowar(0) reads the
            // first portion of that search.
            Func<ArrayList, object[]> symbole = wynik => Baza.Kolumna(api.GetMoreTowar(0), 0);
            // CUK-01 has no stock row and MLE-01 has stock only in warehouse 2. KAW-03 is blocked
            // and KAW-04 is not for mobile sale, so none of them appear.
            Assert.Equal(new object[] { "KAW-01", "KAW-02" }, symbole(api.FindTowar("kaw", -1, -1, null, 10, false, 0)));
            Assert.Equal(new object[] { "KAW-02" }, symbole(api.FindTowar(null, 2, -1, null, 10, false, 0)));
            Assert.Equal(new object[] { "HER-01" }, symbole(api.FindTowar(null, -1, 3, null, 10, false, 0)));
            // "ROBU" finds the description "robusta" regardless of case.
            Assert.Equal(new object[] { "KAW-02" }, symbole(api.FindTowar(null, -1, -1, "ROBU", 10, false, 0)));
            // The true flag drops HER-01, whose stock is zero.
            Assert.Equal(new object[] { "KAW-01", "KAW-02" }, symbole(api.FindTowar(null, -1, -1, null, 10, true, 0)));
            // Order 1 sorts by name and order 0 by symbol.
            Assert.Equal(new object[] { "HER-01", "KAW-02", "KAW-01" }, symbole(api.FindTowar(null, -1, -1, null, 10, false, 1)));
            Assert.Equal(new object[] { "KAW-02", "KAW-01" }, symbole(api.FindTowarInsTYNKT("kawa", 10, true, 1)));

            // Three matches in portions of two fill portion 0 with two rows and portion 1 with
            // one. Portion 2 is empty.
            Assert.Equal(new ArrayList { 3, 2 }, api.FindTowar(null, -1, -1, null, 2, false, 0));
            DataTable porcja = api.GetMoreTowar(0);
            Assert.Equal(new object[] { "HER-01", "KAW-01" }, Baza.Kolumna(porcja, 0));
            Assert.Equal(new object[] { 0m, 2m }, Baza.Kolumna(porcja, 2));
            Assert.Equal(new object[] { "KAW-02" }, Baza.Kolumna(api.GetMoreTowar(1), 0));
            Assert.Empty(api.GetMoreTowar(2).Rows);
        }

        [Fact]
        public void ZnacznikiCzasuZmieniajaSiePoZmianieCenyIStanu()
        {
            Kawa();
            Stan(1, 2, 1, 0);
            Obiekty.Towar t = api.ViewTowarDetails(1);
            Assert.True(api.towarUpToDate(t.UpdateTimeStamp, 1));
            Assert.True(api.stanUpToDate(t.UpdateTimeStampStan, 1));

            // The pause keeps the new timestamp from matching the one already read.
            Thread.Sleep(20);
            Baza.Sql("UPDATE tw_Cena SET tc_CenaNetto1 = 11 WHERE tc_IdTowar = 1");
            Assert.False(api.towarUpToDate(t.UpdateTimeStamp, 1));
            Assert.True(api.stanUpToDate(t.UpdateTimeStampStan, 1));
            // A stock change in warehouse 2 leaves the stock timestamp as it was, while warehouse
            // 1 moves it.
            Baza.Sql("UPDATE tw_Stan SET st_Stan = 2 WHERE st_TowId = 1 AND st_MagId = 2");
            Assert.Equal(t.UpdateTimeStampStan, api.stanTimeStamp(1));

            Baza.Sql("UPDATE tw_Stan SET st_Stan = 40 WHERE st_TowId = 1 AND st_MagId = 1");
            Assert.True(api.stanTimeStamp(1) > t.UpdateTimeStampStan);
            Assert.False(api.stanUpToDate(t.UpdateTimeStampStan, 1));
            Assert.True(api.towarUpToDate(api.ViewTowarDetails(1).UpdateTimeStamp, 1));
        }

        [Fact]
        public void PodajeStanSynchronizacjiTowarow()
        {
            for (int id = 1; id <= 7; id++)
            {
                Towar(id, "T-" + id, "Towar " + id, "", 1, 1);
                Stan(id, 1, 10, 0);
            }
            Baza.Sql("UPDATE tw__Towar SET tw_Uwagi = 'zmiana' WHERE tw_Id IN (1, 2)");
            Baza.Sql("UPDATE tw_Stan SET st_Stan = 5 WHERE st_TowId IN (3, 4)");

            DataTable lokalne = new DataTable();
            foreach (Type typ in new[] { typeof(int), typeof(long), typeof(long), typeof(bool) })
                lokalne.Columns.Add(null, typ);
            // With an empty local table, every server good gets 0.
            Assert.Equal(Enumerable.Repeat(0, 7), api.TowarSynchronizationInfo(lokalne).Values.Cast<int>());
            foreach (object[] wiersz in new[] { new object[] { 1, true }, new object[] { 2, false }, new object[] { 3, true }, new object[] { 4, false },
                new object[] { 5, false }, new object[] { 6, true }, new object[] { 8, true }, new object[] { 9, false } })
                lokalne.Rows.Add(wiersz[0], 0L, 0L, wiersz[1]);

            Hashtable wynik = api.TowarSynchronizationInfo(lokalne);
            // Ids 6 and 9 get no entry. Id 8 exists only locally and gets -1, while id 7 exists
            // only on the server and keeps 0.
            Assert.Equal(new[] { "1:1", "2:3", "3:2", "4:4", "5:5", "7:0", "8:-1" }, wynik.Keys.Cast<int>().OrderBy(k => k).Select(k => k + ":" + wynik[k]));
        }
    }
}
