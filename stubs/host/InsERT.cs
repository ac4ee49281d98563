// Stand-in for the ERP's COM library (namespace InsERT): a plain session on the SQL server and
// database it is given. A customer (Kontrahent) keeps what the caller sets, and Zapisz writes it
// with System.Data.SqlClient to the ERP tables (kh__Kontrahent, its main address in adr__Ewid,
// tel__Ewid, kh_Pracownik, kh_CechaKh), so the database's triggers see each change. Text set to null
// is stored as '', as a COM string is never null; a new principal contact person unmarks the others.
// The SQL password it is given is the caller's RC4-encoded one, which it does not decode: the SQL
// Server stand-in takes any login.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;

namespace InsERT
{
    public enum ProduktEnum { gtaProduktSubiekt }
    public enum AutentykacjaEnum { gtaAutentykacjaWindows, gtaAutentykacjaMieszana }
    public enum TypKontrahentaEnum { gtaTypKontrahentaKontrahent }
    public enum KontrahentTypEnum { gtaKontrahentTypKontrahent }
    public enum SlownikEnum { gtaSlownikNieZdefiniowany = -1 }
    public enum TelefonTypEnum { gtaTelefonTypPrywatny = 1, gtaTelefonTypFirmowy = 2, gtaTelefonTypSekretarki = 3 }

    public class SuDokumenty { }
    public class SuDokumentyManager { }
    public class FinManager { }
    public class DanePodmiotu { }

    public class GT
    {
        public ProduktEnum Produkt;
        public AutentykacjaEnum Autentykacja;
        public string Serwer, Uzytkownik, UzytkownikHaslo, Baza, Operator, OperatorHaslo;

        /// <summary>
        /// Ignores Operator, OperatorHaslo, Produkt and both arguments, so any operator gets a
        /// session; the ERP's GT signs the operator in.
        /// </summary>
        public object Uruchom(int tryb, int opcje)
        {
            Subiekt sesja = new Subiekt();
            sesja.Polacz(Serwer, Autentykacja, Uzytkownik, UzytkownikHaslo, Baza);
            return sesja;
        }
    }

    /// <summary>The signed-in session on one database; each operation opens its own SQL connection.</summary>
    public class Subiekt
    {
        private string polaczenie;

        internal void Polacz(string serwer, AutentykacjaEnum autentykacja, string uzytkownik, string haslo, string baza)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = serwer;
            csb.InitialCatalog = baza;
            if (autentykacja == AutentykacjaEnum.gtaAutentykacjaWindows)
                csb.IntegratedSecurity = true;
            else
            {
                csb.UserID = uzytkownik;
                csb.Password = haslo;
            }
            polaczenie = csb.ConnectionString;
            try
            {
                Otworz().Close();
            }
            catch (SqlException e) { throw new COMException(e.Message, e); }
        }

        internal SqlConnection Otworz()
        {
            SqlConnection cn = new SqlConnection(polaczenie);
            cn.Open();
            return cn;
        }

        internal static SqlCommand Polecenie(SqlConnection cn, string sql, params object[] wartosci)
        {
            SqlCommand cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < wartosci.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, Wartosc(wartosci[i]));
            return cmd;
        }

        /// <summary>An undefined dictionary entry is stored as NULL, other enums as their number.</summary>
        internal static object Wartosc(object v)
        {
            if (v == null || v is SlownikEnum) return DBNull.Value;
            if (v is Enum) return Convert.ToInt32(v);
            return v;
        }

        public Kontrahenci Kontrahenci { get { return new Kontrahenci(this); } }
        public KontrahenciManager KontrahenciManager { get { return new KontrahenciManager(this); } }
        public SuDokumenty SuDokumenty { get { return new SuDokumenty(); } }
        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager(); } }
        public FinManager FinManager { get { return new FinManager(); } }
        public DanePodmiotu DanePodmiotu { get { return new DanePodmiotu(); } }

        public void Zakoncz()
        {
            // Only forgets the connection string, since no connection stays open between
            // operations.
            polaczenie = null;
        }
    }

    public class Navireo : Subiekt
    {
        public void Zaloguj(string serwer, AutentykacjaEnum autentykacja, string uzytkownik, string haslo, string baza,
            string rola, string rolaHaslo, AutentykacjaEnum autentykacjaOperatora, int idOperatora, string hasloOperatora)
        {
            // Ignores the role and operator arguments and checks only the SQL login, unlike the
            // ERP, which signs in the operator.
            Polacz(serwer, autentykacja, uzytkownik, haslo, baza);
        }
    }

    public class Kontrahenci
    {
        protected Subiekt sesja;

        internal Kontrahenci(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        /// <summary>A customer is named by its symbol (text) or its id (number).</summary>
        internal static string Kolumna(object symbol)
        {
            return symbol is int ? "kh_Id" : "kh_Symbol";
        }

        public bool Istnieje(object symbol)
        {
            using (SqlConnection cn = sesja.Otworz())
                return (int)Subiekt.Polecenie(cn, "SELECT COUNT(*) FROM kh__Kontrahent WHERE " + Kolumna(symbol) + " = @p0", symbol).ExecuteScalar() > 0;
        }

        public object Dodaj(TypKontrahentaEnum typ)
        {
            return new Kontrahent(sesja);
        }

        public object Wczytaj(object symbol)
        {
            Kontrahent k = new Kontrahent(sesja);
            k.Wczytaj(symbol);
            return k;
        }
    }

    public class KontrahenciManager : Kontrahenci
    {
        internal KontrahenciManager(Subiekt sesja) : base(sesja) { }

        public object DodajKontrahenta()
        {
            return Dodaj(TypKontrahentaEnum.gtaTypKontrahentaKontrahent);
        }
    }

    /// <summary>A row of a customer's collection: columns set by the caller, removed on Zapisz after Usun.</summary>
    public class Element
    {
        internal int id;
        internal bool usuniety;
        internal Dictionary<string, object> pola = new Dictionary<string, object>();

        public void Usun()
        {
            usuniety = true;
        }
    }

    public class KhTelefon : Element
    {
        public KhTelefon() { Typ = TelefonTypEnum.gtaTelefonTypFirmowy; }
        public string Nazwa { set { pola["tel_Nazwa"] = value ?? ""; } }
        public string Numer { set { pola["tel_Numer"] = value ?? ""; } }
        public bool Rodzaj { set { pola["tel_Faks"] = value; } }
        public TelefonTypEnum Typ { set { pola["tel_Rodzaj"] = value; } }
        public bool Podstawowy { set { pola["tel_Podstawowy"] = value; } }
    }

    public class KhPracownik : Element
    {
        public string Imie { set { pola["pk_Imie"] = value ?? ""; } }
        public string Nazwisko { set { pola["pk_Nazwisko"] = value ?? ""; } }
        public bool Podstawowy { get { return (bool)pola["pk_Podstaw"]; } set { pola["pk_Podstaw"] = value; } }
    }

    public class KhCecha : Element { }

    public class Kolekcja<T> : IEnumerable where T : Element, new()
    {
        internal List<T> elementy = new List<T>();
        private string kolumna;

        /// <param name="kolumna">Column that Dodaj's argument goes to, if any.</param>
        internal Kolekcja(string kolumna)
        {
            this.kolumna = kolumna;
        }

        public int Liczba { get { return elementy.Count(e => !e.usuniety); } }

        public IEnumerator GetEnumerator()
        {
            return elementy.Where(e => !e.usuniety).ToList().GetEnumerator();
        }

        public object Dodaj(object wartosc)
        {
            T e = new T();
            if (kolumna != null)
                e.pola[kolumna] = wartosc;
            elementy.Add(e);
            return e;
        }
    }

    public class Kontrahent
    {
        private Subiekt sesja;
        private int id;
        private int idAdresu;
        private Dictionary<string, object> kh = new Dictionary<string, object>();
        private Dictionary<string, object> adr = new Dictionary<string, object>();

        public Kolekcja<KhTelefon> Telefony = new Kolekcja<KhTelefon>(null);
        public Kolekcja<KhPracownik> Pracownicy = new Kolekcja<KhPracownik>(null);
        public Kolekcja<KhCecha> Cechy = new Kolekcja<KhCecha>("ck_IdCecha");

        internal Kontrahent(Subiekt sesja)
        {
            this.sesja = sesja;
        }

        internal void Wczytaj(object symbol)
        {
            using (SqlConnection cn = sesja.Otworz())
                Wczytaj(cn, symbol);
        }

        private void Wczytaj(SqlConnection cn, object symbol)
        {
            using (SqlDataReader r = Subiekt.Polecenie(cn, "SELECT kh_Id, adr_Id FROM kh__Kontrahent JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1 WHERE " + Kontrahenci.Kolumna(symbol) + " = @p0", symbol).ExecuteReader())
            {
                if (!r.Read())
                    throw new COMException("Kontrahent " + symbol + " nie istnieje.");
                id = (int)r[0];
                idAdresu = (int)r[1];
            }
            using (SqlDataReader r = Subiekt.Polecenie(cn, "SELECT tel_Id FROM tel__Ewid WHERE tel_IdAdresu = @p0", idAdresu).ExecuteReader())
                while (r.Read())
                    Telefony.elementy.Add(new KhTelefon { id = (int)r[0] });
            using (SqlDataReader r = Subiekt.Polecenie(cn, "SELECT pk_Id, pk_Podstaw FROM kh_Pracownik WHERE pk_IdKh = @p0", id).ExecuteReader())
                while (r.Read())
                    Pracownicy.elementy.Add(new KhPracownik { id = (int)r[0], Podstawowy = (bool)r[1] });
            using (SqlDataReader r = Subiekt.Polecenie(cn, "SELECT ck_Id FROM kh_CechaKh WHERE ck_IdKhnt = @p0", id).ExecuteReader())
                while (r.Read())
                    Cechy.elementy.Add(new KhCecha { id = (int)r[0] });
        }

        public object Identyfikator { get { return id; } }
        public string Symbol { set { kh["kh_Symbol"] = value ?? ""; } }
        public string REGON { set { kh["kh_REGON"] = value ?? ""; } }
        public object RabatPrzySprzedazyId { set { kh["kh_IdRabat"] = value; } }
        public object PoziomCenPrzySprzedazyId { set { kh["kh_Cena"] = value; } }
        public string Email { set { kh["kh_EMail"] = value ?? ""; } }
        public string WWW { set { kh["kh_WWW"] = value ?? ""; } }
        public bool KredytKupiecki { set { kh["kh_PlatOdroczone"] = value; } }
        public decimal KredytMaksWartosc { set { kh["kh_MaxWartKred"] = value; } }
        public int KredytMaksLiczbaDniSpoznienia { set { kh["kh_MaxDniSp"] = value; } }
        public string Uwagi { set { kh["kh_Uwagi"] = value ?? ""; } }
        public KontrahentTypEnum Typ { set { kh["kh_Rodzaj"] = value; } }
        public object CrmRodzajKontaktu { set { kh["kh_PrefKontakt"] = value; } }
        public object GrupaId { set { kh["kh_IdGrupa"] = value; } }
        public string Nazwa { set { adr["adr_Nazwa"] = value ?? ""; } }
        public string NazwaPelna { set { adr["adr_NazwaPelna"] = value ?? ""; } }
        public string Ulica { set { adr["adr_Ulica"] = value ?? ""; } }
        public string NrDomu { set { adr["adr_NrDomu"] = value ?? ""; } }
        public string NrLokalu { set { adr["adr_NrLokalu"] = value ?? ""; } }
        public string Miejscowosc { set { adr["adr_Miejscowosc"] = value ?? ""; } }
        public string KodPocztowy { set { adr["adr_Kod"] = value ?? ""; } }
        public object Wojewodztwo { set { adr["adr_IdWojewodztwo"] = value; } }
        public object Panstwo { set { adr["adr_IdPanstwo"] = value; } }
        public string NIP { set { adr["adr_NIP"] = value ?? ""; } }

        public void Zapisz()
        {
            using (SqlConnection cn = sesja.Otworz())
            {
                if (id == 0)
                {
                    id = (int)Subiekt.Polecenie(cn, "SELECT COALESCE(MAX(kh_Id), 0) + 1 FROM kh__Kontrahent").ExecuteScalar();
                    kh["kh_Id"] = id;
                    Wstaw(cn, "kh__Kontrahent", kh);
                    idAdresu = (int)Subiekt.Polecenie(cn, "SELECT COALESCE(MAX(adr_Id), 0) + 1 FROM adr__Ewid").ExecuteScalar();
                    adr["adr_Id"] = idAdresu;
                    adr["adr_IdObiektu"] = id;
                    adr["adr_TypAdresu"] = 1;
                    Wstaw(cn, "adr__Ewid", adr);
                }
                else
                {
                    Aktualizuj(cn, "kh__Kontrahent", kh, "kh_Id", id);
                    Aktualizuj(cn, "adr__Ewid", adr, "adr_Id", idAdresu);
                }
                Zapisz(cn, Telefony.elementy, "tel__Ewid", "tel_Id", "tel_IdAdresu", idAdresu);
                if (Pracownicy.elementy.Any(p => !p.usuniety && p.id == 0 && p.pola.TryGetValue("pk_Podstaw", out object podstawowy) && (bool)podstawowy))
                    foreach (KhPracownik p in Pracownicy.elementy.Where(p => p.id != 0))
                        p.Podstawowy = false;
                Zapisz(cn, Pracownicy.elementy, "kh_Pracownik", "pk_Id", "pk_IdKh", id);
                Zapisz(cn, Cechy.elementy, "kh_CechaKh", "ck_Id", "ck_IdKhnt", id);
            }
        }

        private static void Zapisz<T>(SqlConnection cn, List<T> elementy, string tabela, string kolumnaId, string kolumnaWlasciciela, int wlasciciel) where T : Element
        {
            foreach (T e in elementy)
            {
                if (e.usuniety && e.id != 0)
                    Subiekt.Polecenie(cn, "DELETE FROM " + tabela + " WHERE " + kolumnaId + " = @p0", e.id).ExecuteNonQuery();
                else if (!e.usuniety && e.id == 0)
                {
                    e.pola[kolumnaWlasciciela] = wlasciciel;
                    Wstaw(cn, tabela, e.pola);
                }
                else if (!e.usuniety)
                    Aktualizuj(cn, tabela, e.pola, kolumnaId, e.id);
            }
        }

        private static void Wstaw(SqlConnection cn, string tabela, Dictionary<string, object> pola)
        {
            List<string> kolumny = pola.Keys.ToList();
            string sql = "INSERT INTO " + tabela + " (" + string.Join(", ", kolumny) + ") VALUES ("
                + string.Join(", ", kolumny.Select((k, i) => "@p" + i)) + ")";
            Subiekt.Polecenie(cn, sql, kolumny.Select(k => pola[k]).ToArray()).ExecuteNonQuery();
        }

        private static void Aktualizuj(SqlConnection cn, string tabela, Dictionary<string, object> pola, string kolumnaId, int wartoscId)
        {
            if (pola.Count == 0)
                return;
            List<string> kolumny = pola.Keys.ToList();
            string sql = "UPDATE " + tabela + " SET " + string.Join(", ", kolumny.Select((k, i) => k + " = @p" + i))
                + " WHERE " + kolumnaId + " = @p" + kolumny.Count;
            Subiekt.Polecenie(cn, sql, kolumny.Select(k => pola[k]).Concat(new object[] { wartoscId }).ToArray()).ExecuteNonQuery();
        }

        public void Zamknij()
        {
        }
    }
}
