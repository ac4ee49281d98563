using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using Kontrahenci;
using SubiektGTDatabase;
using Xunit;

namespace tests
{
    public class KontrahenciAPITests
    {
        private readonly DatabaseAPI dba;
        private readonly KontrahenciAPI api;

        /// <summary>
        /// xUnit creates a new instance for each test, so this setup runs before every test.
        /// Contact kinds 1 and 2 are needed because Nowy sets RodzajKontaktu = 2.
        /// </summary>
        public KontrahenciAPITests()
        {
            Baza.Nowa();
            dba = Baza.Zaloguj();
            api = new KontrahenciAPI(dba);
            Baza.Sql("INSERT INTO sl_RodzajKontaktu (rk_Id, rk_Nazwa) VALUES (@p0, @p1), (@p2, @p3)", 1, "Telefon", 2, "E-mail");
        }

        private static Obiekty.Kontrahent Nowy(string symbol)
        {
            Obiekty.Kontrahent k = new Obiekty.Kontrahent
            {
                Symbol = symbol, Nazwa = "Hurtownia " + symbol, PelnaNazwa = "Hurtownia " + symbol + " sp. z o.o.",
                Ulica = "Długa", NrDomu = "5", NrLokalu = "2a", Miejscowosc = "Kraków", KodPocztowy = "30-001",
                Wojewodztwo = 7, Panstwo = -1, NIP = "6760000000", REGON = "123456789", RabatPrzySprzedazyId = 3,
                PoziomCenPrzySprzedazyId = -1, Email = "biuro@example.com", WWW = "example.com", KredytKupiecki = true,
                KredytMaksWartosc = 1500.50m, KredytMaksLiczbaDniSpoznienia = 14, KredytMaksLiczbaDokumentow = 4,
                KredytMaksWartoscDokumentu = 250.25m, Uwagi = "uwagi", RodzajKontaktu = 2, Grupa = 1,
                PodstawowyPracownikImie = "Anna", PodstawowyPracownikNazwisko = "Nowak",
                Telefony = new ArrayList
                {
                    new Obiekty.Telefon { Nazwa = "Biuro", Numer = "22 111 22 33", Rodzaj = 2, Domyslny = true },
                    new Obiekty.Telefon { Nazwa = "Faks", Numer = "22 111 22 34", Rodzaj = 3, TelefonCzyFaks = true }
                },
                Cechy = new ArrayList { 5, 9 }
            };
            return k;
        }

        /// <summary>
        /// Kontrahent wpisany wprost do tabel ERP, z adresem głównym, cechami i wpisem w xkh_Ewid.
        /// </summary>
        private static void Klient(int id, string symbol, string nazwa, string miasto, object grupa, bool zablokowany, int rodzaj, params int[] cechy)
        {
            // Rows go straight into the tables without AddKontrahent, so the tests control id,
            // group (possibly null), blocked flag and kind.
            Baza.Sql("INSERT INTO kh__Kontrahent (kh_Id, kh_Symbol, kh_IdGrupa, kh_Zablokowany, kh_Rodzaj) VALUES (@p0, @p1, @p2, @p3, @p4)", id, symbol, grupa, zablokowany, rodzaj);
            Baza.Sql("INSERT INTO adr__Ewid (adr_Id, adr_IdObiektu, adr_TypAdresu, adr_Nazwa, adr_NazwaPelna, adr_Miejscowosc) VALUES (@p0, @p0, 1, @p1, @p1, @p2)", id, nazwa, miasto);
            Baza.Sql("INSERT INTO xkh_Ewid (khx_IdSource, khx_Entry) VALUES (@p0, @p1)", id, nazwa);
            foreach (int cecha in cechy)
                Baza.Sql("INSERT INTO kh_CechaKh (ck_IdKhnt, ck_IdCecha) VALUES (@p0, @p1)", id, cecha);
        }

        [Fact]
        public void DodajeKontrahentaIPokazujeGoSzczegolowo()
        {
            DataTable wynik = api.AddKontrahent(Nowy("HURT1"));
            // AddKontrahent returns one row holding the new id and its update timestamp.
            int id = (int)wynik.Rows[0]["id"];
            Assert.True(id > 0);
            Assert.True((long)wynik.Rows[0]["timestamp"] > 0);

            Obiekty.Kontrahent k = api.ViewKontrahentDetails(id);
            Assert.Equal(new object[] { "HURT1", "Hurtownia HURT1", "Hurtownia HURT1 sp. z o.o.", "Długa", "5", "2a", "Kraków", "30-001", 7, -1, "6760000000", "123456789", 3, -1 },
                new object[] { k.Symbol, k.Nazwa, k.PelnaNazwa, k.Ulica, k.NrDomu, k.NrLokalu, k.Miejscowosc, k.KodPocztowy, k.Wojewodztwo, k.Panstwo, k.NIP, k.REGON, k.RabatPrzySprzedazyId, k.PoziomCenPrzySprzedazyId });
            Assert.Equal(new object[] { "biuro@example.com", "example.com", true, 1500.50m, 14, 4, 250.25m, "uwagi", 2, 1, false, "Anna", "Nowak" },
                new object[] { k.Email, k.WWW, k.KredytKupiecki, k.KredytMaksWartosc, k.KredytMaksLiczbaDniSpoznienia, k.KredytMaksLiczbaDokumentow, k.KredytMaksWartoscDokumentu, k.Uwagi, k.RodzajKontaktu, k.Grupa, k.Zablokowany, k.PodstawowyPracownikImie, k.PodstawowyPracownikNazwisko });
            Obiekty.Telefon faks = k.Telefony.Cast<Obiekty.Telefon>().Single(t => t.TelefonCzyFaks);
            // Rodzaj reads back as a byte, hence the cast on 3. Domyslny was never set and reads
            // false.
            Assert.Equal(new object[] { "Faks", "22 111 22 34", (byte)3, false }, new object[] { faks.Nazwa, faks.Numer, faks.Rodzaj, faks.Domyslny });
            Assert.Equal(2, k.Telefony.Count);
            // Feature order is not preserved, so they are sorted before comparing.
            Assert.Equal(new[] { 5, 9 }, k.Cechy.Cast<int>().OrderBy(c => c));
            Assert.Equal((long)wynik.Rows[0]["timestamp"], k.UpdateTimeStamp);

            // A symbol that differs only in letter case counts as a duplicate.
            Exception blad = Assert.Throws<Exception>(() => api.AddKontrahent(Nowy("hurt1")));
            Assert.Contains("już istnieje kontrahent o podanym symbolu", blad.Message);
        }

        [Fact]
        public void DodajeKontrahentaBezNieobowiazkowychTekstow()
        {
            Obiekty.Kontrahent nowy = Nowy("HURT4");
            // Null optional texts are read back as empty strings.
            nowy.NrLokalu = nowy.WWW = nowy.REGON = null;
            Obiekty.Kontrahent k = api.ViewKontrahentDetails((int)api.AddKontrahent(nowy).Rows[0]["id"]);
            Assert.Equal(new[] { "", "", "" }, new[] { k.NrLokalu, k.WWW, k.REGON });
        }

        [Fact]
        public void AktualizujeTylkoAktualnaWersjeKontrahenta()
        {
            int id = (int)api.AddKontrahent(Nowy("HURT2")).Rows[0]["id"];
            Obiekty.Kontrahent k = api.ViewKontrahentDetails(id);
            long staryZnacznik = k.UpdateTimeStamp;
            k.Nazwa = "Nowa nazwa";
            k.PodstawowyPracownikImie = "Ewa";
            k.PodstawowyPracownikNazwisko = "Lis";
            k.Telefony = new ArrayList { new Obiekty.Telefon { Nazwa = "Kom", Numer = "600700800", Rodzaj = 1 } };
            // The pause lets the new timestamp differ from the old one.
            Thread.Sleep(20);

            long nowyZnacznik = api.UpdateKontrahent(k);
            Assert.True(nowyZnacznik > staryZnacznik);
            Obiekty.Kontrahent poZmianie = api.ViewKontrahentDetails(id);
            Assert.Equal(new[] { "Nowa nazwa", "Ewa", "Lis" }, new[] { poZmianie.Nazwa, poZmianie.PodstawowyPracownikImie, poZmianie.PodstawowyPracownikNazwisko });
            Assert.Equal("600700800", ((Obiekty.Telefon)poZmianie.Telefony.Cast<object>().Single()).Numer);
            Assert.Equal(nowyZnacznik, poZmianie.UpdateTimeStamp);
            // Replacing the main employee leaves one kh_Pracownik row, not one row per update.
            Assert.Equal(1, Baza.Sql("SELECT COUNT(*) FROM kh_Pracownik WHERE pk_IdKh = @p0", id));

            // k still carries the old timestamp, so a second update with it is rejected.
            Assert.StartsWith("Dane nie zostały uaktualnione", Assert.Throws<Exception>(() => api.UpdateKontrahent(k)).Message);
            // poZmianie holds the current timestamp, so this update goes through.
            poZmianie.Symbol = "HURT2B";
            api.UpdateKontrahent(poZmianie);
            Assert.Equal("HURT2B", api.ViewKontrahentDetails(id).Symbol);
            // An id with no row is reported as a nonexistent symbol.
            k.id = id + 1;
            Assert.Equal("Kontrahent o danym symbolu nie istnieje", Assert.Throws<Exception>(() => api.UpdateKontrahent(k)).Message);
        }

        [Fact]
        public void SumujeNaleznosciIZobowiazania()
        {
            int id = (int)api.AddKontrahent(Nowy("HURT3")).Rows[0]["id"];
            // The 20 booked with object type 2 is not counted in the first sum, which is 100.50,
            // not 120.50.
            object[][] finanse =
            {
                new object[] { 39, 1, 100.50m, 0m, false }, new object[] { 39, 2, 20m, 0m, false },
                new object[] { 40, 1, 30m, 0m, false },
                new object[] { 41, 1, 50m, 20m, false }, new object[] { 17, 1, 10m, 0m, true }, new object[] { 19, 1, 5m, 0m, false },
                new object[] { 42, 1, 70m, 70m, false }, new object[] { 42, 1, 15m, 5m, false }, new object[] { 20, 1, 8m, 0m, true }
            };
            foreach (object[] f in finanse)
                Baza.Sql("INSERT INTO nz__Finanse (nzf_IdObiektu, nzf_Typ, nzf_TypObiektu, nzf_Wartosc, nzf_Splata, nzf_Zaliczka) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    id, f[0], f[1], f[2], f[3], f[4]);

            Assert.Equal(new object[] { 100.50m, 30m, 40m, 18m, 2m }, Baza.Kolumna(api.SumyZobowiazanINaleznosci(id), 0));
            Obiekty.Kontrahent k = api.ViewKontrahentDetails(id);
            Assert.Equal(new object[] { 100.50m, 30m, 40m, 18m, 2 }, new object[] { k.SumaNaleznosci, k.SumaZobowiazan, k.SplatyNaleznosci, k.SplatyZobowiazan, k.LiczbaKredytowanychDokumentow });
            // A contractor with no finance rows yields five zeros, not an empty result.
            Assert.Equal(new object[] { 0m, 0m, 0m, 0m, 0m }, Baza.Kolumna(api.SumyZobowiazanINaleznosci(id + 1), 0));
        }

        [Fact]
        public void WyszukujeIPodajeWynikiPorcjami()
        {
            // Asking for a page before any search throws.
            Assert.Throws<Exception>(() => api.GetMoreKontrahent(0, false));
            Klient(1, "ABC", "Alfa Handel", "Kraków", 1, false, 0, 5, 9);
            Klient(2, "BCD", "Beta", "Warszawa", 1, false, 2, 5);
            Klient(3, "CDE", "Gamma abc", "Kraków", null, false, 0, 9);
            Klient(4, "DEF", "Albatros", "Gdańsk", 2, false, 0);
            // The blocked contractor 5 and the kind-1 contractor 6 appear in none of the searches
            // below.
            Klient(5, "EFG", "Alfa Epsilon", "Kraków", 1, true, 0, 5);
            Klient(6, "FGH", "Zeta", "Kraków", 1, false, 1, 5);

            // The argument is ignored. FindKontrahent runs for its side effect of storing results,
            // and then page 0 is read.
            Func<ArrayList, object[]> symbole = wynik => Baza.Kolumna(api.GetMoreKontrahent(0, false), 0);
            // Matching ignores case and covers the name as well: "abc" finds ABC and "Gamma abc".
            Assert.Equal(new object[] { "ABC", "CDE" }, symbole(api.FindKontrahent("abc", null, null, null, -1, -1, 10, -1, 0)));
            Assert.Equal(new object[] { "ABC", "CDE" }, symbole(api.FindKontrahent(null, null, "kraków", null, -1, -1, 10, -1, 0)));
            Assert.Equal(new object[] { "ABC", "BCD" }, symbole(api.FindKontrahent(null, null, null, null, 1, -1, 10, -1, 0)));
            // Group -2 matches only CDE, the contractor whose group is null.
            Assert.Equal(new object[] { "CDE" }, symbole(api.FindKontrahent(null, null, null, null, -2, -1, 10, -1, 0)));
            Assert.Equal(new object[] { "ABC", "CDE" }, symbole(api.FindKontrahent(null, null, null, null, -1, 9, 10, -1, 0)));
            // With features 9 and 5 only ABC, which has both, matches.
            Assert.Equal(new object[] { "ABC" }, symbole(api.FindKontrahent(null, null, null, null, -1, 5, 10, 9, 0)));

            // 4 matches at 3 per page give 2 pages, so page 2 is empty.
            Assert.Equal(new ArrayList { 4, 2 }, api.FindKontrahent(null, null, null, null, -1, -1, 3, -1, 0));
            Assert.Equal(new object[] { "ABC", "BCD", "CDE" }, Baza.Kolumna(api.GetMoreKontrahent(0, false), 0));
            Assert.Equal(new object[] { "DEF" }, Baza.Kolumna(api.GetMoreKontrahent(1, false), 0));
            Assert.Empty(api.GetMoreKontrahent(2, false).Rows);
            // With true, column 0 holds the ids of all four matches whatever page is asked for.
            Assert.Equal(new object[] { 1, 2, 3, 4 }, Baza.Kolumna(api.GetMoreKontrahent(1, true), 0));

            // With 1 as the last argument the two "al" matches come back as DEF, then ABC.
            Assert.Equal(new object[] { "DEF", "ABC" }, symbole(api.FindKontrahentInsTYNKT("al", 10, -1, 1)));
            Assert.Equal(new object[] { "ABC" }, symbole(api.FindKontrahentInsTYNKT("AL", 10, 5, 0)));
        }

        [Fact]
        public void PodajeStanSynchronizacjiKontrahentow()
        {
            Klient(1, "A", "Aktualny", "Kraków", 1, false, 0);
            Klient(2, "B", "Zmieniony", "Kraków", 1, false, 0);
            Klient(3, "C", "Zablokowany", "Kraków", 1, true, 0);
            Klient(5, "E", "Nowy", "Kraków", 1, false, 0);
            Klient(6, "F", "Inne sumy", "Kraków", 1, false, 0);
            Baza.Sql("UPDATE kh__Kontrahent SET kh_Uwagi = 'zmiana' WHERE kh_Id IN (1, 2)");
            // The timestamp is taken after both kh_Uwagi changes, so contractor 1 is current
            // against it.
            long znacznik = dba.checkObjectModtime(new[] { "kh__Kontrahent", "kh_Id" }, new[] { 1 });
            Assert.True(api.kontrahentUpToDate(znacznik, 1));
            Baza.Sql("INSERT INTO nz__Finanse (nzf_IdObiektu, nzf_Typ, nzf_TypObiektu, nzf_Wartosc) VALUES (6, 39, 1, 10)");

            DataTable lokalne = new DataTable();
            foreach (Type typ in new[] { typeof(int), typeof(long), typeof(decimal), typeof(decimal), typeof(decimal), typeof(decimal), typeof(int) })
                lokalne.Columns.Add(null, typ);
            // Locally, id 2 has timestamp 0, id 4 exists only here, id 5 is missing, and id 6 has
            // zero sums while the database now holds 10.
            foreach (int id in new[] { 1, 2, 3, 4, 6 })
                lokalne.Rows.Add(id, id == 2 ? 0 : znacznik, 0m, 0m, 0m, 0m, 0);

            Hashtable wynik = api.KontrahenciSynchronizationInfo(lokalne, -1);
            // Id 1 matches and is left out. Ids 3 (blocked) and 4 (absent from the database) share
            // code 1.
            Assert.Equal(new[] { "2:2", "3:1", "4:1", "5:0", "6:3" }, wynik.Keys.Cast<int>().OrderBy(k => k).Select(k => k + ":" + wynik[k]));

            // An address change alone, made after the pause, makes contractor 1 out of date.
            Thread.Sleep(20);
            Baza.Sql("UPDATE adr__Ewid SET adr_Ulica = 'Krótka' WHERE adr_IdObiektu = 1");
            Assert.False(api.kontrahentUpToDate(znacznik, 1));
        }
    }
}
