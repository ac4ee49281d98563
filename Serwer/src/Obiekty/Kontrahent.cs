using System.Collections;

namespace Obiekty
{
    /// <summary>
    /// Dane kontrahenta przekazywane między serwerem a terminalem (KontrahenciAPI).
    /// Słownikowe identyfikatory -1 oznaczają brak wartości.
    /// </summary>
    public class Kontrahent
    {
        /// <summary>
        /// When this goes through AutoSerializationDeserialization as Stale._Other, fields are read
        /// in declaration order. Inserting, removing or reordering a field shifts every field after
        /// it for the other side.
        /// </summary>
        public int id;
        public string Symbol;
        public string Nazwa;
        public string PelnaNazwa;
        public string Ulica;
        public string NrDomu;
        public string NrLokalu;
        public string Miejscowosc;
        public string KodPocztowy;
        public int Wojewodztwo;
        public int Panstwo;
        /// <summary>
        /// Lista obiektów Telefon.
        /// </summary>
        public ArrayList Telefony;
        public string NIP;
        public string REGON;
        public int RabatPrzySprzedazyId;
        public int PoziomCenPrzySprzedazyId;
        public string Email;
        public string WWW;
        public bool KredytKupiecki;
        public decimal KredytMaksWartosc;
        public int KredytMaksLiczbaDniSpoznienia;
        public int KredytMaksLiczbaDokumentow;
        public decimal KredytMaksWartoscDokumentu;
        public string Uwagi;
        public int RodzajKontaktu;
        public string PodstawowyPracownikImie;
        public string PodstawowyPracownikNazwisko;
        public int Grupa;
        /// <summary>
        /// Lista identyfikatorów cech (int).
        /// </summary>
        public ArrayList Cechy;
        public bool Zablokowany;
        public decimal SumaNaleznosci;
        public decimal SumaZobowiazan;
        public decimal SplatyNaleznosci;
        public decimal SplatyZobowiazan;
        public int LiczbaKredytowanychDokumentow;
        public long UpdateTimeStamp;
    }
}
