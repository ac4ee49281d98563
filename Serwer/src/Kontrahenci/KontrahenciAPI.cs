/*
 * Creates, updates, reads and searches contractor records. Writes go through the library's
 * Kontrahent object k2, while reads, searches and financial sums use hand-built SQL over
 * kh__Kontrahent, adr__Ewid, tel__Ewid, kh_CechaKh and nz__Finanse. The constructor installs
 * triggers that stamp kh__Kontrahent_modtime when feature or phone rows change, next to those made
 * by dba.createModtimeTriggers. The stamps read back through dba.checkObjectModtime drive the
 * stale-write check in UpdateKontrahent and the verdicts of KontrahenciSynchronizationInfo.
 * Searches keep their whole result on the instance, so FindKontrahent or FindKontrahentInsTYNKT
 * must run before GetMoreKontrahent pages through it, and each new search replaces the last.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using System.Data;
using serwer;

namespace Kontrahenci
{
    /// <summary>
    /// Search results and the AddKontrahent result table live on the instance, so every caller
    /// sharing one instance shares them. A second search replaces the rows that the first caller
    /// was paging through.
    /// </summary>
    public class KontrahenciAPI
    {
        //------------------------------------------------------------
        //Zmienne wykorzystywane przy szukaniu kontrahenta
        //wyniki zapytania sa przechowywane w celu pobrania kolejnych paczek wyników
        private DataTable lastFindKontrahent;
        /// <summary>
        /// Portion size passed to the last search. GetMoreKontrahent multiplies it by the portion
        /// number to find the first row of a page. Both search methods write it right after
        /// lastFindKontrahent, so the pair describes the same search.
        /// </summary>
        private int lastFindKontrahentRowCount;
        //------------------------------------------------------------
        //Klasa zwracająca dane bazy danych
        public SubiektGTDatabase.DatabaseAPI dba;
        //------------------------------------------------------------

        public KontrahenciAPI (SubiektGTDatabase.DatabaseAPI api)
        {
            // The handle is stored before createTriggers runs because the trigger setup reaches
            // the database through it. Any exception from that setup propagates out of the
            // constructor, so no instance is produced.
            dba = api;
            createTriggers();
            //-----------------------------------
            //Preparing result set for AddKh
            wynikAddKh = new DataTable();
            wynikAddKh.Columns.Add("id", typeof(int));
            wynikAddKh.Columns.Add("timestamp", typeof(long));
            wynikAddKh.Rows.Add(wynikAddKh.NewRow());
            //-----------------------------------
        }

        //Zabezpieczenie tekstu wklejanego do zapytania SQL (podwojenie apostrofów)
        private static string sqlTekst(string tekst)
        {
            // Null passes through unchanged; the callers append the result to a StringBuilder,
            // where a null string adds nothing.
            if (tekst == null) return tekst;
            // Each apostrophe becomes two, which SQL Server reads as one quote inside a quoted
            // literal: a'b becomes a''b. Only apostrophes change, so % and _ keep their LIKE
            // wildcard meaning wherever the text lands in a LIKE pattern.
            return tekst.Replace("'", "''");
        }

        //Metoda pozwalająca na dodawanie nowych kontrahentów
        //Zwraca identyfikator i modtime nowego kontrahenta jako kolekcję
        private DataTable wynikAddKh;
        /// <summary>
        /// Creates a contractor in four steps: reject a duplicate symbol, create and fill k2, save
        /// it, then patch two credit columns by SQL. The id and modification stamp of the new
        /// record go into the shared wynikAddKh row. If any step throws, k2 is still closed and
        /// wynikAddKh keeps its previous values.
        /// </summary>
        public DataTable AddKontrahent(Obiekty.Kontrahent k)
        {
            //-------------------------
            //Sprawdzenie czy nie ma już kontrahenta o takim symbolu w bazie
            bool istnieje = false;
            // Uniqueness is checked by Symbol in whichever manager Parameters.Aplikacja selects. A
            // taken symbol throws before any object is created, so nothing has to be undone.
            switch (Parameters.Aplikacja)
            {
                case Aplikacja.SUBIEKTGT:
                    istnieje = dba.kontrahenci.Istnieje(k.Symbol);
                    break;
                case Aplikacja.NAVIREO:
                    istnieje = dba.kontrahenciManager.Istnieje(k.Symbol);
                    break;
            }
            if (istnieje)
                throw new System.Exception("Kontrahent nie został dodany. \nW bazie już istnieje kontrahent o podanym symbolu.");
            //-------------------------
            InsERT.Kontrahent k2 = null;
            // The new object comes from the same manager that ran the existence check, so both
            // steps work on one backend.
            switch (Parameters.Aplikacja)
            {
                case Aplikacja.SUBIEKTGT:
                    k2 = (InsERT.Kontrahent)dba.kontrahenci.Dodaj(InsERT.TypKontrahentaEnum.gtaTypKontrahentaKontrahent);
                    break;
                case Aplikacja.NAVIREO:
                    k2 = (InsERT.Kontrahent)dba.kontrahenciManager.DodajKontrahenta();
                    break;
            }

            // Stays 0 unless the save and the credit patch both succeed. On failure the method
            // leaves through the exception and never reaches the result row.
            int id = 0;
            // The finally block closes k2 whether a setter, Zapisz or the SQL patch throws, so no
            // open object is left behind.
            try
            {
                k2.Symbol = k.Symbol;
                k2.Nazwa = k.Nazwa;
                k2.NazwaPelna = k.PelnaNazwa;
                k2.Ulica = k.Ulica;
                k2.NrDomu = k.NrDomu;
                k2.NrLokalu = k.NrLokalu;
                k2.Miejscowosc = k.Miejscowosc;
                k2.KodPocztowy = k.KodPocztowy;
                // -1 is the caller's marker for an unset dictionary entry and is mapped to
                // gtaSlownikNieZdefiniowany. The same pattern repeats for Panstwo, discount, price
                // level, contact kind and group. ViewKontrahentDetails produces -1 for NULL
                // columns, so a detail record can be sent back unchanged.
                if (k.Wojewodztwo != -1)
                    k2.Wojewodztwo = k.Wojewodztwo;
                else
                    k2.Wojewodztwo = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                if (k.Panstwo != -1)
                    k2.Panstwo = k.Panstwo;
                else
                    k2.Panstwo = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                // A null phone list adds no phones. Each element is cast to Obiekty.Telefon, so
                // any other element type throws InvalidCastException, and the finally block then
                // closes k2 unsaved.
                if (k.Telefony != null)
                    for (int i = 0; i < k.Telefony.Count; i++)
                    {
                        Obiekty.Telefon tel = (Obiekty.Telefon)k.Telefony[i];
                        // Dodaj is called with an empty string, and the new entry is then filled
                        // field by field.
                        InsERT.KhTelefon telInsert = (InsERT.KhTelefon)k2.Telefony.Dodaj("");
                        telInsert.Nazwa = tel.Nazwa;
                        telInsert.Numer = tel.Numer;
                        telInsert.Rodzaj = tel.TelefonCzyFaks;
                        // Rodzaj codes 1, 2 and 3 map to the three TelefonTypEnum values beside
                        // them. Any other value leaves Typ as Dodaj set it.
                        switch (tel.Rodzaj)
                        {
                            case 1:
                                telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypPrywatny;
                                break;
                            case 2:
                                telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypFirmowy;
                                break;
                            case 3:
                                telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypSekretarki;
                                break;
                        }
                        telInsert.Podstawowy = tel.Domyslny;
                    }
                k2.NIP = k.NIP;
                k2.REGON = k.REGON;
                if (k.RabatPrzySprzedazyId != -1)
                    k2.RabatPrzySprzedazyId = k.RabatPrzySprzedazyId;
                else
                    k2.RabatPrzySprzedazyId = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                if (k.PoziomCenPrzySprzedazyId != -1)
                    k2.PoziomCenPrzySprzedazyId = k.PoziomCenPrzySprzedazyId;
                else
                    k2.PoziomCenPrzySprzedazyId = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                k2.Email = k.Email;
                k2.WWW = k.WWW;
                k2.KredytKupiecki = k.KredytKupiecki;
                k2.KredytMaksWartosc = k.KredytMaksWartosc;
                k2.KredytMaksLiczbaDniSpoznienia = k.KredytMaksLiczbaDniSpoznienia;
                k2.Uwagi = k.Uwagi;
                // Typ is set to gtaKontrahentTypKontrahent whatever the input holds.
                k2.Typ = InsERT.KontrahentTypEnum.gtaKontrahentTypKontrahent;
                // The contact kind travels as an id but is stored on k2 by name, so
                // nazwaRodzajuKontaktu looks the name up first. ViewKontrahentDetails does the
                // reverse with idRodzajuKontaktu.
                if (k.RodzajKontaktu != -1)
                    k2.CrmRodzajKontaktu = nazwaRodzajuKontaktu(k.RodzajKontaktu);
                else
                    k2.CrmRodzajKontaktu = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                // An employee is added only when both first and last name are non-empty;
                // UpdateKontrahent accepts either one alone.
                if (k.PodstawowyPracownikImie != null && k.PodstawowyPracownikImie.Length > 0 && k.PodstawowyPracownikNazwisko != null
                    && k.PodstawowyPracownikNazwisko.Length > 0)
                {
                    InsERT.KhPracownik pracownik = (InsERT.KhPracownik)k2.Pracownicy.Dodaj("");
                    pracownik.Imie = k.PodstawowyPracownikImie;
                    pracownik.Nazwisko = k.PodstawowyPracownikNazwisko;
                    pracownik.Podstawowy = true;
                }
                if (k.Grupa != -1)
                    k2.GrupaId = k.Grupa;
                else
                    k2.GrupaId = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                // Any features already on the fresh object are removed, so that after the loop
                // below the stored set equals k.Cechy exactly.
                if (k2.Cechy.Liczba > 0)
                {
                    System.Collections.IEnumerator kolekcja = k2.Cechy.GetEnumerator();
                    while (kolekcja.MoveNext())
                        ((InsERT.KhCecha)kolekcja.Current).Usun();
                }
                // Each element of k.Cechy is unboxed to int by the foreach, so the list must hold
                // boxed ints. A null list leaves the contractor without features.
                if (k.Cechy != null)
                    foreach (int cecha in k.Cechy)
                        k2.Cechy.Dodaj(cecha);
                // The credit patch below has to run after Zapisz, since the save is what writes
                // the values the patch replaces. Both column values come straight from k, with no
                // -1 handling.
                k2.Zapisz();
                //-------------------
                //Następuje tutaj wyjątkowo ponieważ zapis kontrahenta powoduje zmianę maksymalnej liczby
                //przetermiowaych dokumentów na '0'
                StringBuilder zapytanieSQL = new StringBuilder("UPDATE kh__Kontrahent SET kh_MaxDokKred = ");
                zapytanieSQL.Append(k.KredytMaksLiczbaDokumentow);
                zapytanieSQL.Append(", kh_MaxWartDokKred = ");
                // InvariantCulture forces a dot separator: 1234.5 is appended as 1234.5. A Polish
                // culture would give 1234,5, which the SQL would read as two separate values.
                zapytanieSQL.Append(k.KredytMaksWartoscDokumentu.ToString(System.Globalization.CultureInfo.InvariantCulture));
                zapytanieSQL.Append(" WHERE kh_Id = ");
                zapytanieSQL.Append(k2.Identyfikator);
                // Runs against dba.podmiot like every other query here. The command text holds
                // only numbers, so no quoting is needed.
                dba.ca.RunSQL(zapytanieSQL.ToString(),dba.podmiot);
                //-------------------
                id = (int)k2.Identyfikator;
            }
            finally
            {
                // Closes k2 on both the success path and the exception path; the stamp below is
                // read only after this.
                k2.Zamknij();
            }
            wynikAddKh.Rows[0]["id"] = id;
            // The stamp is read through kontrahentTimeStamp after both writes and after k2 is
            // closed. It becomes the caller's baseline for later updates.
            wynikAddKh.Rows[0]["timestamp"] = kontrahentTimeStamp(id);
            return wynikAddKh;
        }

        //Metoda zwracająca nazwę rodzaju kontaktu na podstawie identyfikatora
        private string nazwaRodzajuKontaktu(int id)
        {
            // The id is appended as a number, and the single rk_Nazwa value returned is cast to
            // string for CrmRodzajKontaktu.
            StringBuilder zapytanieSQL = new StringBuilder("SELECT rk_Nazwa FROM sl_RodzajKontaktu WHERE rk_Id = ");
            zapytanieSQL.Append(id);
            return (string)dba.ca.RunSqlQueryScalar(zapytanieSQL.ToString(),dba.podmiot);
        }

    

        //Metoda pozwalająca na aktualizowanie danych kontrahenta
        //Zwraca timestamp nowego koltrahenta
        public long UpdateKontrahent(Obiekty.Kontrahent k)
        {
            // Updates an existing contractor by id after checking that the caller's copy is not
            // stale. It returns the new modification stamp, which becomes the baseline for the
            // next update.
            bool istnieje = false;
            switch (Parameters.Aplikacja)
            {
                case Aplikacja.SUBIEKTGT:
                    istnieje = dba.kontrahenci.Istnieje(k.id);
                    break;
                case Aplikacja.NAVIREO:
                    istnieje = dba.kontrahenciManager.Istnieje(k.id);
                    break;
            }
            // An unknown id skips straight to the exception in the else branch without loading
            // anything.
            if (istnieje)
            {
                //--------------------------------
                //Sprawdzenie czy wersa kontrahenta nie zmieniła się w między czasie na innych komputerach
                long serwerTimestamp = kontrahentTimeStamp(k.id);
                // This is an optimistic check against the stamp the caller last received: only a
                // strictly newer server stamp rejects the write. Example: the caller read 100 and
                // another save moved the stamp to 150, so 150 > 100 throws. With 100 on both
                // sides, the update goes ahead.
                long oldTimestamp = k.UpdateTimeStamp;
                if (serwerTimestamp > oldTimestamp)
                    throw new System.Exception("Dane nie zostały uaktualnione. Na serwerze znajdują się nowsze dane kontrahenta. Spróbuj zapisać zmiany ponownie.");
                //--------------------------------
                InsERT.Kontrahent k2 = null;
                // Loaded from the same manager that answered the existence check.
                switch (Parameters.Aplikacja)
                {
                    case Aplikacja.SUBIEKTGT:
                        k2 = (InsERT.Kontrahent)dba.kontrahenci.Wczytaj(k.id);
                        break;
                    case Aplikacja.NAVIREO:
                        k2 = (InsERT.Kontrahent)dba.kontrahenciManager.Wczytaj(k.id);
                        break;
                }
                try
                {
                    // Only name, address, region, country, phones, NIP, WWW, e-mail, basic
                    // employee and contact kind are written here. REGON, discount, price level,
                    // credit fields, notes, group and features keep their stored values.
                    k2.Symbol = k.Symbol;
                    k2.Nazwa = k.Nazwa;
                    k2.NazwaPelna = k.PelnaNazwa;
                    k2.Ulica = k.Ulica;
                    k2.NrDomu = k.NrDomu;
                    k2.NrLokalu = k.NrLokalu;
                    k2.Miejscowosc = k.Miejscowosc;
                    k2.KodPocztowy = k.KodPocztowy;
                    if (k.Wojewodztwo != -1)
                        k2.Wojewodztwo = k.Wojewodztwo;
                    else
                        k2.Wojewodztwo = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                    if (k.Panstwo != -1)
                        k2.Panstwo = k.Panstwo;
                    else
                        k2.Panstwo = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                    //-------------------------
                    //Zawsze usuwamy wszystkie leniefy i tworzymy nowe
                    System.Collections.IEnumerator telefony = k2.Telefony.GetEnumerator();
                    // Every stored phone is deleted and the list is rebuilt from k.Telefony. A
                    // null list therefore leaves the contractor with no phones at all.
                    while (telefony.MoveNext())
                        ((InsERT.KhTelefon)telefony.Current).Usun();
                    //-------------------------
                    if (k.Telefony != null)
                        for (int i = 0; i < k.Telefony.Count; i++)
                        {
                            Obiekty.Telefon tel = (Obiekty.Telefon)k.Telefony[i];
                            InsERT.KhTelefon telInsert = (InsERT.KhTelefon)k2.Telefony.Dodaj("");
                            telInsert.Nazwa = tel.Nazwa;
                            telInsert.Numer = tel.Numer;
                            telInsert.Rodzaj = tel.TelefonCzyFaks;

                            // Same 1/2/3 mapping as AddKontrahent; other codes keep the type that
                            // Dodaj gave the new entry.
                            switch (tel.Rodzaj)
                            {
                                case 1:
                                    telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypPrywatny;
                                    break;
                                case 2:
                                    telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypFirmowy;
                                    break;
                                case 3:
                                    telInsert.Typ = InsERT.TelefonTypEnum.gtaTelefonTypSekretarki;
                                    break;
                            }
                            telInsert.Podstawowy = tel.Domyslny;
                        }
                    k2.NIP = k.NIP;
                    k2.WWW = k.WWW;
                    k2.Email = k.Email;
                    //-------------------------
                    //Sprawdzenie czy jakieś dane pracownika zostałi podane (bo baza GT akceptuje wpisy bez niczego)
                    if (k.PodstawowyPracownikImie != null && k.PodstawowyPracownikImie.Length >= 1 ||
                        k.PodstawowyPracownikNazwisko != null && k.PodstawowyPracownikNazwisko.Length >= 1)
                    {
                        //Podstawowy pracownik jest zastępowany, a nie dodawany przy każdym zapisie
                        InsERT.KhPracownik pracownik = null;
                        // In the condition above, && binds tighter than ||, so one non-empty name
                        // is enough, and the other is written as given, even if null. The loop
                        // keeps the last employee flagged Podstawowy, so when several are flagged,
                        // only the last one is overwritten.
                        foreach (InsERT.KhPracownik p in k2.Pracownicy)
                            if (p.Podstawowy) pracownik = p;
                        // With no flagged employee, a new one is added and flagged, so repeated
                        // saves reuse it instead of adding more.
                        if (pracownik == null)
                            pracownik = (InsERT.KhPracownik)k2.Pracownicy.Dodaj("");
                        pracownik.Imie = k.PodstawowyPracownikImie;
                        pracownik.Nazwisko = k.PodstawowyPracownikNazwisko;
                        pracownik.Podstawowy = true;
                    }
                    if (k.RodzajKontaktu != -1)
                        k2.CrmRodzajKontaktu = nazwaRodzajuKontaktu(k.RodzajKontaktu);
                    else
                        k2.CrmRodzajKontaktu = InsERT.SlownikEnum.gtaSlownikNieZdefiniowany;
                    //------------------------
                    k2.Zapisz();
                    // The stamp is computed after Zapisz and before the finally block closes k2.
                    return kontrahentTimeStamp(k.id);
                }
                finally
                {
                    // Closes k2 on every path out of the try, including the return above.
                    k2.Zamknij();
                }
            }
            else
            {
                // Reached only when the id check failed. Nothing was loaded, so there is nothing
                // to close.
                throw new System.Exception("Kontrahent o danym symbolu nie istnieje");
            }
        }

        //Metoda zwracająca  szczegółowe informacje o wybranym kontrahencie. Dane te są potrzebne do wyświetlenia kompletnego formularza kontrahenta i do jego edycji.
        public Obiekty.Kontrahent ViewKontrahentDetails(int id)
        {
            // Reads one contractor together with its phones, financial sums, credit-document
            // count, features and first employee. All queries run one after another on a single
            // connection and command. Each reader is closed before the next ExecuteReader, because
            // a SqlConnection without multiple active result sets allows only one open reader.
            Obiekty.Kontrahent k = new Obiekty.Kontrahent();
            SqlConnection cn = null;
            SqlCommand cmd = null;
            SqlDataReader reader = null;
            // The finally block below releases the connection even when a query or cast throws.
            try
            {
                // Nawiązuje połączenie z bazą danych
                dba.ca.AcquireConnectionAndCommand(dba.podmiot, out cn, out cmd);
                //--------------------------------
                //Sam kontrahent
                StringBuilder zapytanieSQL = new StringBuilder("SELECT kh__Kontrahent.kh_Id, "  //0
                    + "kh__Kontrahent.kh_Symbol, adr__Ewid.adr_Nazwa, "                 //1 2
                    + "adr__Ewid.adr_NazwaPelna, adr__Ewid.adr_Ulica, "                 //3 4
                    + "adr__Ewid.adr_NrDomu, adr__Ewid.adr_NrLokalu, "                  //5 6
                    + "adr__Ewid.adr_Miejscowosc, adr__Ewid.adr_Kod, "                  //7 8
                    + "adr__Ewid.adr_IdWojewodztwo, adr__Ewid.adr_IdPanstwo, "          //9 10
                    + "adr__Ewid.adr_NIP, kh__Kontrahent.kh_REGON, "                    //11 12
                    + "kh__Kontrahent.kh_IdRabat, kh__Kontrahent.kh_Cena, "             //13 14
                    + "kh__Kontrahent.kh_WWW, kh__Kontrahent.kh_EMail, "                //15 16
                    + "kh__Kontrahent.kh_PlatOdroczone, kh__Kontrahent.kh_MaxDokKred, " //17 18
                    + "kh__Kontrahent.kh_MaxWartDokKred, kh__Kontrahent.kh_MaxWartKred, " //19 20
                    + "kh__Kontrahent.kh_MaxDniSp, kh__Kontrahent.kh_Uwagi, "           //21 22
                    + "kh__Kontrahent.kh_PrefKontakt, kh__Kontrahent.kh_IdGrupa, "      //23 24
                    + "adr__Ewid.adr_Id, kh__Kontrahent.kh_Zablokowany "                //25 26
                    + "FROM kh__Kontrahent LEFT OUTER JOIN adr__Ewid "
                    + "ON kh__Kontrahent.kh_Id = adr__Ewid.adr_IdObiektu "
                    + "WHERE (kh__Kontrahent.kh_Id = ");
                zapytanieSQL.Append(id);
                // The address-type filter sits in WHERE, not in the join. A contractor without an
                // adr_TypAdresu = 1 row therefore yields no row at all and is reported as missing
                // below.
                zapytanieSQL.Append(") AND (adr__Ewid.adr_TypAdresu = 1)");
                //--------------------------------
                cmd.CommandText = zapytanieSQL.ToString();
                // SingleRow makes the reader return only the first row, even if several addresses
                // match.
                reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (!reader.HasRows)
                    throw new System.Exception("Kontrahent nie istnieje w bazie danych.");
                reader.Read();
                // Text and flag columns are cast directly, so a NULL in any of them throws
                // InvalidCastException. Only the columns checked with IsDBNull are treated as
                // optional.
                k.id = (int)reader[0];
                k.Symbol = (string)reader[1];
                k.Nazwa = (string)reader[2];
                k.PelnaNazwa = (string)reader[3];
                k.Ulica = (string)reader[4];
                k.NrDomu = (string)reader[5];
                k.NrLokalu = (string)reader[6];
                k.Miejscowosc = (string)reader[7];
                k.KodPocztowy = (string)reader[8];
                // NULL becomes -1, the same marker that AddKontrahent and UpdateKontrahent turn
                // back into an undefined dictionary entry.
                if (reader.IsDBNull(9))
                    k.Wojewodztwo = -1;
                else
                    k.Wojewodztwo = (int)reader[9];
                if (reader.IsDBNull(10))
                    k.Panstwo = -1;
                else
                    k.Panstwo = (int)reader[10];
                k.NIP = (string)reader[11];
                k.REGON = (string)reader[12];
                if (reader.IsDBNull(13))
                    k.RabatPrzySprzedazyId = -1;
                else
                    k.RabatPrzySprzedazyId = (int)reader[13];
                if (reader.IsDBNull(14))
                    k.PoziomCenPrzySprzedazyId = -1;
                else
                    k.PoziomCenPrzySprzedazyId = (int)reader[14];
                k.WWW = (string)reader[15];
                k.Email = (string)reader[16];
                k.KredytKupiecki = (bool)reader[17];
                k.KredytMaksLiczbaDokumentow = (int)reader[18];
                k.KredytMaksWartoscDokumentu = (decimal)reader[19];
                k.KredytMaksWartosc = (decimal)reader[20];
                k.KredytMaksLiczbaDniSpoznienia = (int)reader[21];
                k.Uwagi = (string)reader[22];
                // kh_PrefKontakt holds a name; idRodzajuKontaktu turns it into an id, giving -1
                // for an empty name or a null lookup result.
                if (reader.IsDBNull(23))
                    k.RodzajKontaktu = -1;
                else
                    k.RodzajKontaktu = idRodzajuKontaktu((string)reader[23]);
                if (reader.IsDBNull(24))
                    k.Grupa = -1;
                else
                    k.Grupa = (int)reader[24];
                // The phone rows read next are keyed by this address id, not by the contractor id.
                int idAdresu = (int)reader[25];
                k.Zablokowany = (bool)reader[26];
                // The reader must be closed here, before the command runs another query on this
                // connection.
                reader.Close();
                reader.Dispose();
                //--------------------------------
                // wyszukanie telefonów dla danego adresu 
                zapytanieSQL = new StringBuilder("SELECT tel_Faks, tel_Rodzaj, tel_Nazwa, tel_Numer, tel_Podstawowy "
                    + "FROM tel__Ewid WHERE (tel_IdAdresu = ");
                zapytanieSQL.Append(idAdresu);
                zapytanieSQL.Append(')');
                cmd.CommandText = zapytanieSQL.ToString();
                reader = cmd.ExecuteReader(CommandBehavior.SingleResult);
                // dodanie telefonów do danych kontrahenta 
                k.Telefony = new System.Collections.ArrayList();
                while (reader.Read())
                {
                    Obiekty.Telefon tel = new Obiekty.Telefon();
                    tel.TelefonCzyFaks = (bool)reader[0];
                    // tel_Rodzaj arrives boxed as int and must be unboxed as int before narrowing
                    // to byte. A direct (byte) cast of the object would throw
                    // InvalidCastException.
                    tel.Rodzaj = (byte)(int)reader[1];
                    tel.Nazwa = (string)reader[2];
                    tel.Numer = (string)reader[3];
                    tel.Domyslny = (bool)reader[4];
                    k.Telefony.Add(tel);
                }
                reader.Close();
                reader.Dispose();
                //--------------------------------
                //Zobowiązania i należności
                zapytanieSQL = new StringBuilder("SELECT (SELECT SUM(nzf_Wartosc) FROM nz__Finanse"
                    + " WHERE (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                // Each SUM covers nz__Finanse rows of this contractor. In the SplatyNaleznosci and
                // SplatyZobowiazan subqueries AND binds tighter than OR, so they add the unpaid
                // remainder of type 41 (or 42) rows to that of type 17 and 19 (or 18 and 20) rows
                // with nzf_Zaliczka = 1.
                zapytanieSQL.Append(") AND (nzf_Typ = 39) AND (nzf_Wartosc <> 0) "
                    + "AND (nzf_TypObiektu = 1)) AS SumaNaleznosci, "
                    + "(SELECT SUM(nzf_Wartosc) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ = 40) AND (nzf_Wartosc <> 0) "
                    + "AND (nzf_TypObiektu = 1)) AS SumaZobowiazan, "
                    + "(SELECT SUM(nzf_Wartosc-nzf_Splata) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ = 41) AND (nzf_Wartosc <> nzf_Splata) "
                    + "AND (nzf_TypObiektu = 1) OR (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ IN (17, 19)) "
                    + "AND (nzf_Wartosc <> nzf_Splata) AND (nzf_TypObiektu = 1) "
                    + "AND (nzf_Zaliczka = 1)) AS SplatyNaleznosci, "
                    + "(SELECT SUM(nzf_Wartosc-nzf_Splata) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ = 42) AND (nzf_Wartosc <> nzf_Splata) "
                    + "AND (nzf_TypObiektu = 1) OR (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ IN (18, 20)) "
                    + "AND (nzf_Wartosc <> nzf_Splata) AND (nzf_TypObiektu = 1) "
                    + "AND (nzf_Zaliczka = 1)) AS SplatyZobowiazan");
                cmd.CommandText = zapytanieSQL.ToString();
                // A SELECT made only of scalar subqueries returns exactly one row, so the Read
                // below needs no check.
                reader = cmd.ExecuteReader();
                reader.Read();
                // SUM over no rows is NULL, which is stored as 0.
                k.SumaNaleznosci = (reader[0] == System.DBNull.Value) ? 0 : (decimal)reader[0];
                k.SumaZobowiazan = (reader[1] == System.DBNull.Value) ? 0 : (decimal)reader[1];
                k.SplatyNaleznosci = (reader[2] == System.DBNull.Value) ? 0 : (decimal)reader[2];
                k.SplatyZobowiazan = (reader[3] == System.DBNull.Value) ? 0 : (decimal)reader[3];
                reader.Close();
                reader.Dispose();
                //--------------------------------
                //Wyliczenie aktualnej liczby wykorzystanych dokumentów kredytowych
                zapytanieSQL = new StringBuilder("SELECT COUNT(nzf_Wartosc) FROM nz__Finanse "
                    + "WHERE (nzf_IdObiektu = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(") AND (nzf_Typ = 39) AND (nzf_Wartosc <> 0)");
                cmd.CommandText = zapytanieSQL.ToString();
                // ExecuteScalar returns the COUNT as an int without opening a reader.
                k.LiczbaKredytowanychDokumentow = (int)cmd.ExecuteScalar();
                reader.Close();
                reader.Dispose();
                //--------------------------------
                //Cechy kontrahenta
                zapytanieSQL = new StringBuilder("SELECT ck_IdCecha FROM kh_CechaKh "
                    + "WHERE (ck_IdKhnt = ");
                zapytanieSQL.Append(id);
                zapytanieSQL.Append(')');
                cmd.CommandText = zapytanieSQL.ToString();
                reader = cmd.ExecuteReader(CommandBehavior.SingleResult);
                //dodanie cech do danych kontrahenta 
                k.Cechy = new System.Collections.ArrayList();
                while (reader.Read())
                {
                    // Each feature id is stored as the boxed value read from ck_IdCecha.
                    k.Cechy.Add(reader[0]);
                }
                reader.Close();
                reader.Dispose();
                //--------------------------------
                //Podstawowy pracownik kontrahenta (pierwszy z listy)
                zapytanieSQL = new StringBuilder("SELECT pk_Imie, pk_Nazwisko "
                    + "FROM kh_Pracownik WHERE (pk_IdKh = ");
                zapytanieSQL.Append(id);
                // Ordering by pk_Podstaw descending puts a flagged employee first, and SingleRow
                // with a single Read takes only that row. With no employees, both name fields stay
                // unset.
                zapytanieSQL.Append(") ORDER BY pk_Podstaw DESC");
                cmd.CommandText = zapytanieSQL.ToString();
                reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
                if (reader.Read())
                {
                    k.PodstawowyPracownikImie = (string)reader[0];
                    k.PodstawowyPracownikNazwisko = (string)reader[1];
                }
            }
            finally
            {
                //zwolnienie połączenia z bazą 
                if (reader != null)
                {
                    // The reader may already be closed after the last step, or still open after an
                    // exception mid-read. Both cases are handled before the connection is
                    // released.
                    if (!reader.IsClosed)
                        reader.Close();
                    reader.Dispose();
                }
                // Hands cn and cmd back through the same ca object that supplied them.
                dba.ca.ReleaseConnectionAndCommand(ref cn, ref cmd);
            }
            // The stamp is read after the connection is released and becomes the baseline that
            // UpdateKontrahent checks against.
            k.UpdateTimeStamp = kontrahentTimeStamp(k.id);
            return k;
        }


        //Metoda zwracająca informacje o aktualnej sumie należności i zobowiązań kontrahenta
        //Potrzebna w przypadku gdy istnieje wersja kontrahenta na serwerze jest nowsza niż ta lokalna
        public DataTable SumyZobowiazanINaleznosci(int khId)
        {
            //--------------------------------
            //Zobowiązania i należności
            StringBuilder zapytanieSQL = new StringBuilder("SELECT (SELECT SUM(nzf_Wartosc) FROM nz__Finanse"
                    + " WHERE (nzf_IdObiektu = ");
            // Runs the same four sums and credit-document count as ViewKontrahentDetails. It
            // returns them in a one-column table that KontrahenciSynchronizationInfo reads by row
            // position.
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ = 39) AND (nzf_Wartosc <> 0) "
                + "AND (nzf_TypObiektu = 1)) AS SumaNaleznosci, "
                + "(SELECT SUM(nzf_Wartosc) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ = 40) AND (nzf_Wartosc <> 0) "
                + "AND (nzf_TypObiektu = 1)) AS SumaZobowiazan, "
                + "(SELECT SUM(nzf_Wartosc-nzf_Splata) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ = 41) AND (nzf_Wartosc <> nzf_Splata) "
                + "AND (nzf_TypObiektu = 1) OR (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ IN (17, 19)) "
                + "AND (nzf_Wartosc <> nzf_Splata) AND (nzf_TypObiektu = 1) "
                + "AND (nzf_Zaliczka = 1)) AS SplatyNaleznosci, "
                + "(SELECT SUM(nzf_Wartosc-nzf_Splata) FROM nz__Finanse WHERE (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ = 42) AND (nzf_Wartosc <> nzf_Splata) "
                + "AND (nzf_TypObiektu = 1) OR (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ IN (18, 20)) "
                + "AND (nzf_Wartosc <> nzf_Splata) AND (nzf_TypObiektu = 1) "
                + "AND (nzf_Zaliczka = 1)) AS SplatyZobowiazan");
            // A single row with four columns comes back; each NULL sum becomes 0 below.
            DataTable sumy = dba.ca.RunSqlQuerySingleRow(zapytanieSQL.ToString(),dba.podmiot);
            //--------------------------------
            //Stworzenie potrzebnej kolecji z uzyskanych wyników
            DataTable wynikiFunkcji = new DataTable();
            // Row order is a contract with KontrahenciSynchronizationInfo. Rows 0 to 3 hold
            // SumaNaleznosci, SumaZobowiazan, SplatyNaleznosci and SplatyZobowiazan, and row 4
            // holds the document count.
            wynikiFunkcji.Columns.Add("values",typeof(decimal));
            // The int 0 put in for NULL is converted to decimal by the column type, so a
            // contractor with no matching rows gets 0 in each of rows 0 to 3.
            wynikiFunkcji.Rows.Add((sumy.Rows[0][0] == DBNull.Value) ? 0 : sumy.Rows[0][0]);
            wynikiFunkcji.Rows.Add((sumy.Rows[0][1] == DBNull.Value) ? 0 : sumy.Rows[0][1]);
            wynikiFunkcji.Rows.Add((sumy.Rows[0][2] == DBNull.Value) ? 0 : sumy.Rows[0][2]);
            wynikiFunkcji.Rows.Add((sumy.Rows[0][3] == DBNull.Value) ? 0 : sumy.Rows[0][3]);
            //--------------------------------
            //Wyliczenie aktualnej liczby wykorzystanych dokumentów kredytowych
            zapytanieSQL = new StringBuilder("SELECT COUNT(nzf_Wartosc) FROM nz__Finanse "
                + "WHERE (nzf_IdObiektu = ");
            zapytanieSQL.Append(khId);
            zapytanieSQL.Append(") AND (nzf_Typ = 39) AND (nzf_Wartosc <> 0)");
            int liczbaDokumentow = (int)dba.ca.RunSqlQueryScalar(zapytanieSQL.ToString(),dba.podmiot);
            // The count is stored as decimal to fit the column; the sync code converts it back
            // with Convert.ToInt32 before comparing.
            wynikiFunkcji.Rows.Add((decimal)liczbaDokumentow);
            //--------------------------------
            return wynikiFunkcji;
        }


        //pozwala na wyszukanie kontrahenta posiadającego dane spełniające kryteria wyszukiwania.
        //Przy każdym wyszukiwaniu zapisywana jest poprzednia kopia wyszukania i możliwe jest pobranie kolejnej porcji wyników.
        //Zwracana jest kolecja zawierająca liczbę wyników i liczbę kolejnych porcji możliwych do pobrania z serwera

        //Kryteria wyszukiwania:
        //SymbolNazwaPelnaNazwa - symbol lub nazwa kontrahenta
        //Ulica - adres
        //Miejscowosc - na ktorej zarejestrowany jest kontrahent
        //NIP - numer NIP podatnika
        //IdGrupy - z kolumny "Grupa w programie Subiekt GT, identyfikatory muszą być przetłumaczone na serwerze
        //IdCechy - z kolumny "Cechy" w programie Subiekt GT, identyfikatory muszą być tłumaczone na serwerze
        //rozmiarPorcji - maksymalna ilość rekordów w porcji
        //IdCechySerwer - wartość filtra potrzebna do wyszukania cechy w subiekcie potrzebna przy pobraniu listy zmodyfikowanych kontrahentów (-1 nie jest to wymagane)
        //orderBy - typ sortowania wyników 0 - Symbol 1 - Nazwa
        public System.Collections.ArrayList FindKontrahent(string SymbolNazwaPelnaNazwa,
            string Ulica, string Miejscowosc, string NIP, int IdGrupy, int IdCechy, int rozmiarPorcji, int IdCechySerwera, int orderBy)
        {
            // The query nests four levels. Temp0 picks contractors with kh_Zablokowany and
            // kh_Jednorazowy both 0, Temp1 pairs each with its distinct feature ids, Temp2 adds
            // the address, and Temp3 groups per contractor, counting matched features in Expr1.
            // Filters are appended inside whichever level is still open, so the order of the
            // appends below must follow the text being built.
            StringBuilder zapytanieSQL = new StringBuilder("SELECT Symbol, Nazwa, Id FROM (SELECT Temp1.kh_Symbol AS Symbol, "
                + "Temp2.adr_Nazwa AS Nazwa, Temp1.kh_Id AS Id, COUNT(Temp1.ck_IdCecha) AS Expr1 "
                + "FROM (SELECT DISTINCT Temp0.kh_Id, Temp0.kh_Symbol, Temp0.kh_IdGrupa, Temp0.kh_Rodzaj, kh_CechaKh.ck_IdCecha "
                + "FROM (SELECT kh_Id, kh_Symbol, kh_IdGrupa, kh_Rodzaj FROM kh__Kontrahent WHERE kh_Zablokowany=0 AND kh_Jednorazowy = 0) AS Temp0 "
                + "LEFT OUTER JOIN kh_CechaKh ON Temp0.kh_Id = kh_CechaKh.ck_IdKhnt ");

            // True while no WHERE has been written inside Temp1. The next filter uses it to decide
            // whether to start with WHERE or to join with OR or AND.
            bool SearchString = true;   //Define if need to close search string
            bool CechaSerwera = false;
            // With both feature filters, an extra opening parenthesis wraps the two OR-ed
            // conditions, so that a group filter appended later is ANDed with the pair as a whole.
            if (IdCechy > -1 && IdCechySerwera > -1)
                CechaSerwera = true;
            if (IdCechy > -1)
            {
                if (CechaSerwera)
                    zapytanieSQL.Append("WHERE ((kh_CechaKh.ck_IdCecha = ");
                else
                    zapytanieSQL.Append("WHERE (kh_CechaKh.ck_IdCecha = ");
                zapytanieSQL.Append(IdCechy);
                zapytanieSQL.Append(")");
                SearchString = false;
            }
            
            // Example with IdCechy 5 and IdCechySerwera 7: the text becomes WHERE
            // ((kh_CechaKh.ck_IdCecha = 5) OR (kh_CechaKh.ck_IdCecha = 7)). With only 7, it is
            // WHERE (kh_CechaKh.ck_IdCecha = 7).
            if (IdCechySerwera > -1)
            {
                if (SearchString)   
                {
                    zapytanieSQL.Append("WHERE (kh_CechaKh.ck_IdCecha = ");
                    zapytanieSQL.Append(IdCechySerwera);
                    zapytanieSQL.Append(")");
                    if (CechaSerwera)
                        zapytanieSQL.Append(")");
                    SearchString = false;
                }
                else    
                {
                    zapytanieSQL.Append(" OR (kh_CechaKh.ck_IdCecha = ");
                    zapytanieSQL.Append(IdCechySerwera);
                    zapytanieSQL.Append(")");
                    if (CechaSerwera)
                        zapytanieSQL.Append(")");
                }
            }
            // A group id of 0 or more filters by that group; -1 adds no group filter.
            if (IdGrupy > -1)
            {
                if (SearchString)
                {
                    zapytanieSQL.Append("WHERE (Temp0.kh_IdGrupa = ");
                    zapytanieSQL.Append(IdGrupy);
                    zapytanieSQL.Append(")");
                    SearchString = false;
                }
                else
                {
                    zapytanieSQL.Append(" AND (Temp0.kh_IdGrupa = ");
                    zapytanieSQL.Append(IdGrupy);
                    zapytanieSQL.Append(")");
                }

            }
            else
                if (IdGrupy == -2)  
            {
                // -2 selects contractors with no group.
                if (SearchString)
                {
                    zapytanieSQL.Append("WHERE (Temp0.kh_IdGrupa IS NULL)");
                }
                else
                {
                    zapytanieSQL.Append(" AND (Temp0.kh_IdGrupa IS NULL)");
                }
            }
            // Temp2 is outer-joined, but the WHERE on adr_TypAdresu then drops contractors without
            // such an address row. kh_Rodzaj is limited to 0 or 2.
            zapytanieSQL.Append(") AS Temp1 LEFT OUTER JOIN "
                + "(SELECT adr_IdObiektu, adr_Nazwa, adr_NazwaPelna, adr_Ulica, "
                + "adr_Miejscowosc, adr_NIP, adr_TypAdresu FROM adr__Ewid) AS Temp2 ON Temp1.kh_Id = Temp2.adr_IdObiektu "
                + "WHERE (Temp2.adr_TypAdresu = 1) "
                + "AND (Temp1.kh_Rodzaj = 0 OR Temp1.kh_Rodzaj = 2)");

            // Symbol, short name and full name are each matched as a substring, and any one of the
            // three is enough. Empty or null text adds no filter.
            if (SymbolNazwaPelnaNazwa != null && SymbolNazwaPelnaNazwa.Length > 0)
            {
                zapytanieSQL.Append(" AND (Temp1.kh_Symbol LIKE '%");
                zapytanieSQL.Append(sqlTekst(SymbolNazwaPelnaNazwa));
                zapytanieSQL.Append("%' OR Temp2.adr_Nazwa LIKE '%");
                zapytanieSQL.Append(sqlTekst(SymbolNazwaPelnaNazwa));
                zapytanieSQL.Append("%' OR Temp2.adr_NazwaPelna LIKE '%");
                zapytanieSQL.Append(sqlTekst(SymbolNazwaPelnaNazwa));
                zapytanieSQL.Append("%')");
            }
            // The remaining text filters are also substring matches, ANDed together; their
            // unqualified column names resolve to Temp2.
            if (Ulica != null && Ulica.Length > 0)
            {
                zapytanieSQL.Append(" AND adr_Ulica LIKE '%");
                zapytanieSQL.Append(sqlTekst(Ulica));
                zapytanieSQL.Append("%'");
            }
            if (Miejscowosc != null && Miejscowosc.Length > 0)
            {
                zapytanieSQL.Append(" AND adr_Miejscowosc LIKE '%");
                zapytanieSQL.Append(sqlTekst(Miejscowosc));
                zapytanieSQL.Append("%'");
            }
            if (NIP != null && NIP.Length > 0)
            {
                zapytanieSQL.Append(" AND adr_NIP LIKE '%");
                zapytanieSQL.Append(sqlTekst(NIP));
                zapytanieSQL.Append("%'");
            }
            // Grouping folds each contractor's feature rows into one row, and Expr1 counts how
            // many distinct filtered feature ids that contractor has.
            zapytanieSQL.Append(" GROUP BY Temp1.kh_Symbol, Temp2.adr_Nazwa, Temp1.kh_Id) AS Temp3");
            if (IdCechy > -1 || IdCechySerwera > -1)
            {
                // Expr1 must equal the number of feature filters given, so with 5 and 7 requested,
                // only contractors holding both pass. If the two ids are equal, the count stops at
                // 1 and no contractor passes.
                zapytanieSQL.Append(" WHERE (Expr1 = ");
                zapytanieSQL.Append(((IdCechy > -1) ? 1 : 0) + ((IdCechySerwera > -1) ? 1 : 0));
                zapytanieSQL.Append(")");
            }
            // Any orderBy other than 0 or 1 adds no ORDER BY and leaves row order to the server.
            // Id breaks ties between equal symbols or names.
            if (orderBy == 0) zapytanieSQL.Append(" ORDER BY Symbol, Id");
            else
                if (orderBy == 1) zapytanieSQL.Append(" ORDER BY Nazwa, Id");
            //--------------------
            if (lastFindKontrahent!=null) lastFindKontrahent.Dispose();
            lastFindKontrahent = dba.ca.RunSqlQuery(zapytanieSQL.ToString(),dba.podmiot);
            //--------------------
            lastFindKontrahentRowCount = rozmiarPorcji;
            System.Collections.ArrayList wynikiFunkcji = new System.Collections.ArrayList(2);
            wynikiFunkcji.Add(lastFindKontrahent.Rows.Count);
            // The second value is the number of portions, rounded up. For example, 23 rows with
            // rozmiarPorcji 10 give 23/10 = 2, plus 1 for the remainder 3, so 3 portions. A
            // rozmiarPorcji of 0 throws DivideByZeroException after the result has already been
            // stored.
            wynikiFunkcji.Add(lastFindKontrahent.Rows.Count/rozmiarPorcji + ((lastFindKontrahent.Rows.Count % rozmiarPorcji > 0) ? 1 : 0));
            return wynikiFunkcji;
        }

        //Metoda pozwalająca na wyszukanie kontrahentów na serwerze po wpisach w tabeli xkh_Ewid
        public System.Collections.ArrayList FindKontrahentInsTYNKT(string searchedString, int rozmiarPorcji, int IdCechaSerwera, int orderBy)
        {
            // Matches contractors by a prefix of any khx_Entry row in xkh_Ewid, unlike
            // FindKontrahent's substring search. DISTINCT removes the duplicates that the feature
            // and address joins produce.
            StringBuilder zapytanieSQL = new StringBuilder(
                "SELECT DISTINCT kh__Kontrahent.kh_Symbol AS Symbol, "
                + "adr__Ewid.adr_Nazwa AS Nazwa, "
                + "kh__Kontrahent.kh_Id AS Id "
                + "FROM kh__Kontrahent LEFT OUTER JOIN "
                + "kh_CechaKh ON kh__Kontrahent.kh_Id = kh_CechaKh.ck_IdKhnt "
                + "LEFT OUTER JOIN adr__Ewid "
                + "ON kh__Kontrahent.kh_Id = adr__Ewid.adr_IdObiektu "
                + "WHERE (kh__Kontrahent.kh_Zablokowany=0 AND kh__Kontrahent.kh_Jednorazowy = 0 AND kh__Kontrahent.kh_Id IN "
                + "(SELECT DISTINCT x1.kh_Id FROM kh__Kontrahent AS x1 INNER JOIN "
                + "xkh_Ewid AS x3 ON x1.kh_Id = x3.khx_IdSource WHERE "
                + "(x3.khx_Entry LIKE '");
            // Only a trailing % is appended, so abc matches entries starting with abc; sqlTekst
            // doubles any apostrophes first.
            zapytanieSQL.Append(sqlTekst(searchedString));
            zapytanieSQL.Append("%'))) AND (adr__Ewid.adr_TypAdresu = 1) AND "
                + "(kh__Kontrahent.kh_Rodzaj IN (0, 2))");
            // The feature filter applies to the joined kh_CechaKh rows, so only contractors
            // holding that feature remain.
            if (IdCechaSerwera > -1)
            {
                zapytanieSQL.Append(" AND (kh_CechaKh.ck_IdCecha = ");
                zapytanieSQL.Append(IdCechaSerwera);  
                zapytanieSQL.Append(')');
            }
            // Same ordering rules as FindKontrahent.
            if (orderBy == 0) zapytanieSQL.Append(" ORDER BY Symbol, Id");
            else
                if (orderBy == 1) zapytanieSQL.Append(" ORDER BY Nazwa, Id");
            // Replaces the shared result of the previous search, whichever of the two search
            // methods produced it.
            if (lastFindKontrahent != null) lastFindKontrahent.Dispose();
            lastFindKontrahent = dba.ca.RunSqlQuery(zapytanieSQL.ToString(), dba.podmiot);
            lastFindKontrahentRowCount = rozmiarPorcji;
            System.Collections.ArrayList wynikiFunkcji = new System.Collections.ArrayList(2);
            wynikiFunkcji.Add(lastFindKontrahent.Rows.Count);
            // Same rounded-up portion count, and the same DivideByZeroException when rozmiarPorcji
            // is 0.
            wynikiFunkcji.Add(lastFindKontrahent.Rows.Count / rozmiarPorcji + ((lastFindKontrahent.Rows.Count % rozmiarPorcji > 0) ? 1 : 0));
            return wynikiFunkcji;
        }


        //Metoda zwracająca kolejny pakiet wyników zapisanych przy poprzednim wyszukiwaniu
        //Pierwszy pakiet numerPorcji=0, drugi numerPorcji=1, itd.
        public DataTable GetMoreKontrahent(int numerPorcji, bool tylkoId)
        {
            // Throws when no search has run on this instance yet.
            if (lastFindKontrahent == null)
                throw new System.Exception("Nie można pobrać kolejnej porcji wyników, należy powtórzyć wyszukiwanie.");
            // With tylkoId, the portion number is ignored and every stored id (column 2) is
            // returned in one table.
            if (tylkoId)
            {
                DataTable identyfikatory = new DataTable();
                identyfikatory.Columns.Add("aaA",typeof(int));
                foreach(DataRow row in lastFindKontrahent.Rows)
                    identyfikatory.Rows.Add(row[2]);
                return identyfikatory;
            }
            //--------------------
            DataTable porcja = lastFindKontrahent.Clone();
            object[] dane = new object[3];
            // Portions are 0-based. With rozmiarPorcji 10, numerPorcji 2 covers rows 20 to 29, and
            // with 23 rows only rows 20, 21 and 22 come back. A number past the end gives an empty
            // table.
            int poczatek = lastFindKontrahentRowCount * numerPorcji;
            int koniec = poczatek + lastFindKontrahentRowCount;
            for (int i = poczatek; i < koniec && i < lastFindKontrahent.Rows.Count; i++)
            {
                DataRow rzad = lastFindKontrahent.Rows[i];
                // Rows.Add copies values out of the array into a new row, so one array serves
                // every row.
                for (int j = 0; j < 3; j++)
                    dane[j] = rzad[j];
                porcja.Rows.Add(dane);
            }
            return porcja;
        }


        //Metoda pozwala na zwrócenie id rodzaju kontaktu na serwerze na podstawie podanej nazwy.
        private int idRodzajuKontaktu(string nazwa)
        {
            // An empty or null name maps to -1, the marker for no contact kind, without running a
            // query.
            if (nazwa == null || nazwa.Length == 0) return -1;
            //--------------------
            StringBuilder zapytanieSQL = new StringBuilder("SELECT rk_Id FROM sl_RodzajKontaktu WHERE rk_Nazwa = '");
            zapytanieSQL.Append(sqlTekst(nazwa));
            zapytanieSQL.Append("'");
            // A null scalar result gives -1; otherwise rk_Id is unboxed as an int.
            object wynik = dba.ca.RunSqlQueryScalar(zapytanieSQL.ToString(),dba.podmiot);
            if (wynik == null) return -1;
            return (int)wynik;
        }

        //------------------------------

        //Metoda pozwalająca na stworzenie triggerów na bazie Insert GT.
        //Triggery potrzebne są do obearwania zmian w danych kontrahentów
        private void createTriggers()
        {
            //Tworzy triggery użyte do obserwacji zmian w tabelach
            dba.createModtimeTriggers(
                new string[]{"kh__Kontrahent", "kh_Id"},
                new string[][]{new string[]{"adr__Ewid","adr_IdObiektu"},
                    new string[]{"kh_CechaKh", "ck_IdKhnt"}});
            //---------------------------------------------
            //Dodatkowe triggery potrzebne do obrobienia danych
            //dostarczanych przez bibliotekę GT
            SqlConnection cn = null;
            // Besides the modtime triggers made by dba.createModtimeTriggers, four more are added
            // here. Each is created only if no trigger of that name exists, so running the
            // constructor again changes nothing. For the same reason, editing a trigger body here
            // has no effect on a database that already has a trigger of that name.
            SqlCommand cmd = null;
            try
            {
                // One connection and command serve every existence check and CREATE below.
                dba.ca.AcquireConnectionAndCommand(dba.podmiot, out cn, out cmd);

                            // Rows in sysobjects with xtype 'TR' are triggers; the count decides
                            // whether the CREATE below runs.
                            cmd.CommandText = "SELECT COUNT(*) FROM sysobjects WHERE xtype='TR' "
                                + "AND name='tr_kh__Kontrahent_kh_CechaKh_INSERT'";
                            if ((int)cmd.ExecuteScalar() == 0)
                            {
                                // tworzenie trigger'a dodającego nowy wpis na liście modyfikacji klienta, jeżeli nie istniał on tam wcześniej
                                // lub zmiana czasu modyfikacji wpisu w tabeli modyfikacji
                                cmd.CommandText = "CREATE TRIGGER tr_kh__Kontrahent_kh_CechaKh_INSERT"
                                    + " ON kh_CechaKh FOR INSERT AS DECLARE "
                                    + "@ck_IdKhnt int DECLARE crs_tr_kh__Kontrahent_kh_CechaKh_INSERT CURSOR FOR"
                                    + " SELECT ck_IdKhnt FROM inserted OPEN "
                                    + "crs_tr_kh__Kontrahent_kh_CechaKh_INSERT FETCH NEXT FROM "
                                    + "crs_tr_kh__Kontrahent_kh_CechaKh_INSERT INTO @ck_IdKhnt "
                                    + "WHILE @@fetch_status=0 BEGIN "
                                    + " IF ((SELECT COUNT(*) FROM kh__Kontrahent_modtime WHERE kh_Id=@ck_IdKhnt)=0) "
                                    + "  INSERT INTO kh__Kontrahent_modtime VALUES (@ck_IdKhnt, getdate()) "
                                    + " ELSE "
                                    + "  UPDATE kh__Kontrahent_modtime SET kh__Kontrahent_modtime=getdate() "
                                    + "WHERE kh_Id=@ck_IdKhnt "
                                    + "FETCH NEXT FROM "
                                    + "crs_tr_kh__Kontrahent_kh_CechaKh_INSERT "
                                    + "INTO @ck_IdKhnt "
                                    + "END "
                                    + "CLOSE crs_tr_kh__Kontrahent_kh_CechaKh_INSERT "
                                    + "DEALLOCATE crs_tr_kh__Kontrahent_kh_CechaKh_INSERT";
                                // The trigger walks inserted with a cursor, so a multi-row insert
                                // into kh_CechaKh stamps each contractor involved. The stamp row
                                // is inserted when missing and updated otherwise.
                                cmd.ExecuteNonQuery();
                            }
                            // tworzenie trigger'a dla tel__Ewid - FOR INSERT

                            cmd.CommandText = "SELECT COUNT(*) FROM sysobjects WHERE xtype='TR' "
                                + "AND name='tr_kh__Kontrahent__tel__Ewid_INSERT'";
                            if ((int)cmd.ExecuteScalar() == 0)
                            {
                                // Phone rows point at an address, so the trigger maps tel_IdAdresu
                                // through adr__Ewid type-1 addresses to the owning object. It
                                // stamps that object only when it is a kh__Kontrahent row.
                                cmd.CommandText = "CREATE TRIGGER tr_kh__Kontrahent__tel__Ewid_INSERT ON tel__Ewid"
                                    + " FOR INSERT AS DECLARE @tel_IdAdresu int DECLARE kursor CURSOR FOR SELECT"
                                    + " tel_IdAdresu FROM inserted OPEN kursor FETCH NEXT FROM kursor INTO "
                                    + "@tel_IdAdresu WHILE @@fetch_status=0 BEGIN IF ((SELECT COUNT(*) FROM "
                                    + "kh__Kontrahent WHERE kh_Id IN (SELECT adr_IdObiektu FROM adr__Ewid "
                                    + "WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu))>0)"
                                    + " BEGIN IF ((SELECT COUNT(*) FROM kh__Kontrahent_modtime "
                                    + "WHERE kh_Id IN (SELECT adr_IdObiektu FROM adr__Ewid WHERE "
                                    + "adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu))=0) INSERT INTO "
                                    + "kh__Kontrahent_modtime SELECT adr_IdObiektu, getdate() FROM "
                                    + "adr__Ewid WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu ELSE "
                                    + "UPDATE kh__Kontrahent_modtime SET kh__Kontrahent_modtime=getdate() "
                                    + "WHERE kh_Id IN (SELECT adr_IdObiektu FROM adr__Ewid WHERE "
                                    + "adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu) END FETCH NEXT FROM "
                                    + "kursor INTO @tel_IdAdresu END CLOSE kursor "
                                    + " DEALLOCATE kursor";
                                cmd.ExecuteNonQuery();
                            }
                            // tworzenie trigger'a dla tel__Ewid - FOR UPDATE

                            cmd.CommandText = "SELECT COUNT(*) FROM sysobjects WHERE xtype='TR' "
                                + "AND name='tr_kh__Kontrahent__tel__Ewid_UPDATE'";
                            // Same body as the INSERT trigger, fired on updates and reading the
                            // new values from inserted.
                            if ((int)cmd.ExecuteScalar() == 0)
                            {
                                cmd.CommandText = "CREATE TRIGGER tr_kh__Kontrahent__tel__Ewid_UPDATE ON "
                                    + "tel__Ewid FOR UPDATE AS DECLARE @tel_IdAdresu int DECLARE kursor CURSOR"
                                    + " FOR SELECT tel_IdAdresu FROM inserted OPEN kursor FETCH NEXT FROM"
                                    + " kursor INTO @tel_IdAdresu WHILE @@fetch_status=0 BEGIN IF ((SELECT"
                                    + " COUNT(*) FROM kh__Kontrahent WHERE kh_Id IN (SELECT adr_IdObiektu"
                                    + " FROM adr__Ewid WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu))>0)"
                                    + " BEGIN IF ((SELECT COUNT(*) FROM kh__Kontrahent_modtime WHERE kh_Id"
                                    + " IN (SELECT adr_IdObiektu FROM adr__Ewid WHERE"
                                    + " adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu))=0) INSERT INTO"
                                    + " kh__Kontrahent_modtime SELECT adr_IdObiektu, getdate() FROM"
                                    + " adr__Ewid WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu ELSE"
                                    + " UPDATE kh__Kontrahent_modtime SET kh__Kontrahent_modtime=getdate()"
                                    + " WHERE kh_Id IN (SELECT adr_IdObiektu FROM adr__Ewid WHERE"
                                    + " adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu) END FETCH NEXT FROM kursor"
                                    + " INTO @tel_IdAdresu END CLOSE kursor "
                                    + " DEALLOCATE kursor";
                                cmd.ExecuteNonQuery();
                            }
                            // tworzenie trigger'a dla tel__Ewid - FOR DELETE

                            cmd.CommandText = "SELECT COUNT(*) FROM sysobjects WHERE xtype='TR' "
                                + "AND name='tr_kh__Kontrahent__tel__Ewid_DELETE'";
                            if ((int)cmd.ExecuteScalar() == 0)
                            {
                                // Reads deleted instead of inserted, so removing phones, as
                                // UpdateKontrahent does before rebuilding them, also stamps the
                                // contractor.
                                cmd.CommandText = "CREATE TRIGGER tr_kh__Kontrahent__tel__Ewid_DELETE ON"
                                    + " tel__Ewid FOR DELETE AS DECLARE @tel_IdAdresu int DECLARE kursor "
                                    + "CURSOR FOR SELECT tel_IdAdresu FROM deleted OPEN kursor FETCH NEXT FROM "
                                    + "kursor INTO @tel_IdAdresu WHILE @@fetch_status=0 BEGIN IF ((SELECT "
                                    + "COUNT(*) FROM kh__Kontrahent WHERE kh_Id IN (SELECT adr_IdObiektu "
                                    + "FROM adr__Ewid WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu))>0)"
                                    + " BEGIN IF ((SELECT COUNT(*) FROM kh__Kontrahent_modtime WHERE kh_Id IN"
                                    + " (SELECT adr_IdObiektu FROM adr__Ewid WHERE adr_TypAdresu=1 AND"
                                    + " adr_Id=@tel_IdAdresu))=0) INSERT INTO kh__Kontrahent_modtime SELECT"
                                    + " adr_IdObiektu, getdate() FROM adr__Ewid WHERE adr_TypAdresu=1 AND"
                                    + " adr_Id=@tel_IdAdresu ELSE UPDATE kh__Kontrahent_modtime SET"
                                    + " kh__Kontrahent_modtime=getdate() WHERE kh_Id IN (SELECT adr_IdObiektu FROM"
                                    + " adr__Ewid WHERE adr_TypAdresu=1 AND adr_Id=@tel_IdAdresu) END FETCH NEXT"
                                    + " FROM kursor INTO @tel_IdAdresu END CLOSE kursor  DEALLOCATE kursor";
                                cmd.ExecuteNonQuery();
                            }
            }
            catch (System.Exception ex)
            {
                // A failure in these checks or CREATEs is logged and rethrown, so the constructor
                // fails too.
                org.fg.sORB.Logger.ErrorMsg(org.fg.sORB.Logger.Tags.CREATE_DB, "KhAPI.CreateTriggers", ex, null);
                throw;
            }
            finally
            {
                // Releases cn and cmd whether or not a trigger creation failed.
                dba.ca.ReleaseConnectionAndCommand(ref cn, ref cmd);
            }
        }
        //-------------------------

        //Metoda zwracająca znacznik czasowy dla wybranego klienta
        private long kontrahentTimeStamp(int kh_Id)
        {
            // Fetches the stamp through dba.checkObjectModtime, passing the table, its key column
            // and the single id.
            return dba.checkObjectModtime(new String[] { "kh__Kontrahent", "kh_Id" }, new int[] { kh_Id });
        }

        //Metoda pozwalająca stwierdzić czy znacznik czasowy dla wybranego klienta jest zgodny z podanym parametrem timeStamp
        public bool kontrahentUpToDate(long timeStamp, int kh_Id)
        {
            long sqlTimeStamp = dba.checkObjectModtime(new String[] { "kh__Kontrahent", "kh_Id" }, new int[] { kh_Id });
            // Requires exact equality, so a stamp older or newer than the server's both give
            // false.
            return sqlTimeStamp == timeStamp;
        }


        //Metoda dostarczająca informacji potrzebnej aplikacji klienckiej do zsynchronizowania swojej tabeli kontrahentów z tą obecną na serwerze.
        //Metoda przyjmuje kolekcję posortowaną po identyfikatorach kontrahentów o zawartości:
        //id - int - identyfikator kontrahenta na serwerze
        //timestamp - long - zawiera informację o znaczniku czasowym klienta na kliencie (jest to informacja ostatnio przez subiekt zwrócona (ale nie uaktualniona przez klienta).
        //Zwracana jest informacja o modyfikacji klienta, kluczami są identyfikatory kontrahentów na serwerze:
        //1- nie istnieje na serwerze lub jest zablokowany - brak operacji
        //0- nie istnieje lokalnie - nowy kontrahent
        //2-timestamp po stronie subiektu jest nowszy - aktualizacja dla lokalnego
        //3-modyfikacja serwerowego - aktualizacja dla lokalnego
        public System.Collections.Hashtable KontrahenciSynchronizationInfo(DataTable lokalne, int IdCechaSerwer)
        {
            //--------------------
            //zbudowanie tabeli serwerowych identyfikatorów kontrahenta oraz wartości klienta dla modyfikacji
            StringBuilder zapytanieSQL = new StringBuilder("SELECT kh__Kontrahent.kh_Id, kh__Kontrahent.kh_Zablokowany, "
                + "kh__Kontrahent_modtime.kh__Kontrahent_modtime "
                + "FROM kh__Kontrahent LEFT OUTER JOIN "
                + "kh__Kontrahent_modtime ON kh__Kontrahent.kh_Id = kh__Kontrahent_modtime.kh_Id "
                + "WHERE kh__Kontrahent.kh_Jednorazowy = 0 AND (kh__Kontrahent.kh_Rodzaj = 0 OR kh__Kontrahent.kh_Rodzaj = 2)");
            // The optional feature filter keeps only contractors holding that feature; -1 keeps
            // all.
            if (IdCechaSerwer > -1)
            {
                zapytanieSQL.Append(" AND (kh__Kontrahent.kh_Id IN (SELECT ck_IdKhnt FROM kh_CechaKh WHERE (ck_IdCecha=");
                zapytanieSQL.Append(IdCechaSerwer);
                zapytanieSQL.Append(")))");
            }
            zapytanieSQL.Append(" ORDER BY kh__Kontrahent.kh_Id");
            // Server rows come sorted by id, which the merge below depends on. Rows with
            // kh_Zablokowany set are included so that local copies of them can be flagged 1.
            DataTable serwerowe = dba.ca.RunSqlQuery(zapytanieSQL.ToString(),dba.podmiot);
            //--------------------
            //tworzenie tabeli z wynikiem
            System.Collections.Hashtable wynik = new System.Collections.Hashtable();
            //--------------------
            //ustalenie które rekordy nie istnieją
            int lokCount = 0;
            DataRow lokalnyWiersz;
            int lokalnyKhID;
            // Walks server and local ids in one ascending merge, so lokalne must be sorted by its
            // id column 0. Example: server 3, 5, 8 against local 2, 5, 9 gives 2 → 1 (local 2 <
            // 3), 3 → 0, 5 checked against stamp and sums, 8 → 0, and 9 → 1 in the closing loop. A
            // contractor already in step gets no entry, and a duplicate local id makes
            // Hashtable.Add throw.
            for (int i = 0; i < serwerowe.Rows.Count; i++)
            {
                DataRow serwerowyWiersz = serwerowe.Rows[i];
                int serwerKhID = (int)serwerowyWiersz[0];
                //---------------------
                //jezeli dotarliśmy do poziomu iż id serwerowe jest równe lub wieksze niz 
                //najwyzszy z id lokalnych to oznacza ze wszystkie pozostale id serwerowe sa nowe
                if (lokCount >= lokalne.Rows.Count)
                {
                    // All local rows are used up, so each remaining server id is new locally
                    // unless kh_Zablokowany is set.
                    if (!(bool)serwerowyWiersz[1])
                        wynik.Add(serwerKhID, 0);
                }
                else
                {
                    //w przeciwnym wypadku szuka wartości
                    lokalnyWiersz = lokalne.Rows[lokCount];
                    // Expected local layout: column 0 is the id as int, 1 the stamp as long ticks,
                    // 2 to 5 the four sums as decimal, and 6 the document count as int.
                    lokalnyKhID = (int)lokalnyWiersz[0];
                    //--------------------
                    //wartości lokalne są szukane dopóki są niezgodne z serwerowymi identyfikatorami
                    while (lokalnyKhID < serwerKhID)
                    {
                        // Local ids below the current server id have no row in the filtered server
                        // set, so they get 1.
                        wynik.Add(lokalnyKhID, 1);
                        lokCount++;
                        if (lokCount >= lokalne.Rows.Count)
                            break;
                        lokalnyWiersz = lokalne.Rows[lokCount];
                        lokalnyKhID = (int)lokalnyWiersz[0];
                    }
                    //--------------------
                    //jeżeli jakaś wartość była właściwa to sprawdza czy timestamp lokalne jest aktualny wobec tab gt_modname po stronie serwera
                    if (lokalnyKhID == serwerKhID)
                    {
                        //czy kontrahent jest jeszcze na serwerze
                        if ((bool)serwerowyWiersz[1])
                        {
                            // A server row with kh_Zablokowany set and a local copy gives 1, even
                            // if its data changed.
                            wynik.Add(lokalnyKhID, 1);
                        }
                        //sprawdzenie tablicy modyfikacji
                        else if (serwerowyWiersz[2] != DBNull.Value && ((System.DateTime)serwerowyWiersz[2]).Ticks > (long)lokalnyWiersz[1])
                        {
                            // The server stamp is compared in DateTime ticks. A NULL stamp,
                            // meaning no modtime row, never counts as newer and falls through to
                            // the sum check.
                            wynik.Add(lokalnyKhID, 2);
                        }
                        else
                        {
                            //---------------------
                            //sprawdzenie sum należności i zobowiązań oraz liczby kredytowanych dokumentów
                            DataTable sumy = SumyZobowiazanINaleznosci(lokalnyKhID);
                            // Equals on boxed values is type-sensitive: the local sums must be
                            // boxed decimals and the count a boxed int, or the values compare
                            // unequal and give 3. Decimal equality ignores scale, so 5.0 equals
                            // 5.00.
                            if (!lokalnyWiersz[2].Equals(sumy.Rows[0][0])) //SumaNaleznosci
                                wynik.Add(lokalnyKhID, 3);
                            else if (!lokalnyWiersz[3].Equals(sumy.Rows[1][0])) //SumaZobowiazan
                                wynik.Add(lokalnyKhID, 3);
                            else if (!lokalnyWiersz[4].Equals(sumy.Rows[2][0])) //SplatyNaleznosci
                                wynik.Add(lokalnyKhID, 3);
                            else if (!lokalnyWiersz[5].Equals(sumy.Rows[3][0])) //SplatyZobowiazan
                                wynik.Add(lokalnyKhID, 3);
                            else if (!lokalnyWiersz[6].Equals(Convert.ToInt32(sumy.Rows[4][0]))) //LiczbaKredytowanychDokumentow
                                wynik.Add(lokalnyKhID, 3);
                        }
                        // The local row is consumed only on a match; when the ids differ, it stays
                        // for the next server id.
                        lokCount++;
                    }
                    //-------------------
                    //jezeli wieksze iż wartość serwerowa to szukana kontrahenta nie istnieje
                    else
                        if (!(bool)serwerowyWiersz[1])
                        wynik.Add(serwerKhID, 0);
                    //--------------------
                } //koniec if else kontrolującego bierzącą wartośc lokalną

            } //koniec for iterującego po koljenych wartościach po stronie serwerowej
            //---------------------
            //pozostałe lokalne rekordy nie trafiły na serwerowe i nie istnieją po stronie serwera
            for (; lokCount < lokalne.Rows.Count; lokCount++)
            {
                // Local rows left after the last server id have no server counterpart and get 1.
                lokalnyWiersz = lokalne.Rows[lokCount];
                lokalnyKhID = (int)lokalnyWiersz[0];
                wynik.Add(lokalnyKhID, 1);
            }
            //kontrahentów zablokowanych nie dodajemy od wyniku bo subiekt nie zwraca ich w metodzie FindKontrahent
            return wynik;
        }
    }
}
