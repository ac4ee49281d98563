using System;
using System.Collections.Specialized;
using System.Configuration;
using org.fg.sORB;

namespace serwer
{
    /// <summary>
    /// Aplikacja ERP, przez której bibliotekę serwer loguje się do bazy.
    /// </summary>
    public enum Aplikacja
    {
        SUBIEKTGT,
        NAVIREO
    }

    /// <summary>
    /// Ustawienia serwera. Wczytaj() bierze je z appSettings pliku konfiguracyjnego programu.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// These defaults hold until Wczytaj runs. A failure part way through leaves earlier fields
        /// read and later ones at their old values.
        /// </summary>
        public static bool LoggerEnabled = true;
        public static Aplikacja Aplikacja = Aplikacja.SUBIEKTGT;
        /// <summary>
        /// Wartość InsERT.AutentykacjaEnum.
        /// </summary>
        public static int Autentykacja;
        public static string SerwerSQL;
        public static string LoginSQL;
        public static string HasloSQL;
        public static string Rola;
        public static string RolaHaslo;
        public static string Podmiot;
        public static string PodmiotTmp;

        public static void Wczytaj()
        {
            try
            {
                NameValueCollection ustawienia = ConfigurationManager.AppSettings;
                // bool.Parse throws on a missing key or on any text other than true/false, and
                // that stops start-up.
                LoggerEnabled = bool.Parse(ustawienia["LoggerEnabled"]);
                // Matches enum names case-sensitively. A missing key makes IsDefined throw.
                if (!Enum.IsDefined(typeof(Aplikacja), ustawienia["Aplikacja"]))
                    throw new ConfigurationErrorsException("Aplikacja: nieznana aplikacja " + ustawienia["Aplikacja"]);
                Aplikacja = (Aplikacja)Enum.Parse(typeof(Aplikacja), ustawienia["Aplikacja"]);
                // Not checked against InsERT.AutentykacjaEnum here.
                Autentykacja = int.Parse(ustawienia["Autentykacja"]);
                // A missing key leaves the field null without an error.
                SerwerSQL = ustawienia["SerwerSQL"];
                LoginSQL = ustawienia["LoginSQL"];
                HasloSQL = ustawienia["HasloSQL"];
                Rola = ustawienia["Rola"];
                RolaHaslo = ustawienia["RolaHaslo"];
                Podmiot = ustawienia["Podmiot"];
                PodmiotTmp = ustawienia["PodmiotTmp"];
            }
            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.USTAWIENIA_EX, "Parameters.Wczytaj", e); throw; }
        }
    }
}
