/*
 * Works out the licence state for a database and enforces a limit on concurrent mobile licences,
 * with separate paths for the SUBIEKTGT and NAVIREO values of Parameters.Aplikacja.
 * RefreshLicenseAndTryRunApp calls OdswiezStatusLicencji, which ORs flags into the shared static
 * stanLicencji and sets MaxLicenseCount through the DbManLib licence manager over an ADODB
 * connection. It then turns the exact flag value into a yes/no answer, showing a message box for
 * refused states. Once MaxLicenseCount is set, UseOneLicense and ReleaseLicense count licences in
 * use under one lock, and isUnusedLicense compares the active mobile count with the same limit.
 */
using System;
using ADODB;
using System.Windows.Forms;
using SubiektGTDatabase;
using org.fg.sORB;
namespace serwer
{
    public static class Licencja
    {
        /// <summary>
        /// Values are distinct powers of two, apart from the one combined member, so several can be
        /// held in stanLicencji at once.
        /// </summary>
        public enum StatusLicencjiEnum
        {
            Demo = 1,
            Wygasla = 2,
            Zarejestrowana = 4,
            Prawidlowa = 8,
            /// <summary>
            /// Equals 12 (8 | 4), so RefreshLicenseAndTryRunApp's case for it matches only when
            /// both bits are set and no others.
            /// </summary>
            PrawodlowaIZarejestrowana = Prawidlowa | Zarejestrowana,
            Niezarejestrowana = 16,
            ZleUprawnienia = 32,
            Nowa = 64
        }
        /// <summary>
        /// Accumulated with |= by OdswiezStatusLicencji and read by RefreshLicenseAndTryRunApp.
        /// </summary>
        public static StatusLicencjiEnum stanLicencji;
        /// <summary>
        /// Set by OdswiezStatusLicencji or SprawdzLicencjeGTPodmiotu, and used as the ceiling by
        /// UseOneLicense and isUnusedLicense.
        /// </summary>
        public static int MaxLicenseCount;
        /// <summary>
        /// Incremented by UseOneLicense and decremented by ReleaseLicense, both under
        /// concurrencyFlag.
        /// </summary>
        public static int currentLicenseCount = 0;
        private static int idProduktuInGT = 48;
        private static int idProduktuInNavireo = 12;
        /// <summary>
        /// Lock object shared by UseOneLicense and ReleaseLicense, so updates to
        /// currentLicenseCount do not interleave.
        /// </summary>
        private static object concurrencyFlag = new object();
    
        /// <summary>
        /// Returns true when the licence query runs without throwing. The LicInfo it fills is not
        /// read, so any successful call counts as a licence. Aplikacja values other than the two
        /// handled fall through to false.
        /// </summary>
        public static bool SprawdzCzyJestLicencja(string nazwaBazy)
        {
            switch (Parameters.Aplikacja)
            {
                // The NAVIREO path accepts without contacting the database.
                case Aplikacja.NAVIREO:
                    return true;
                case Aplikacja.SUBIEKTGT:
                    ADODB.Connection gtConnection = null;
                    DbManLib.ILicManager licManager = null;
                    gtConnection = new ADODB.Connection();
                    licManager = new DbManLib.CoLicManager();
    
                    try
                    {
                        gtConnection.Open(new ConnectionAPI(true).ConnectionStringForADODB());
                        DbManLib.LicInfo licInfo = new DbManLib.LicInfo();
                        licInfo.lProgID = idProduktuInGT;
                        // Any exception from opening the connection or from this call lands in the
                        // catch, which logs and returns false.
                        licManager.GetLicInfo(gtConnection, nazwaBazy, ref licInfo);
                        return true;
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorMsg(Logger.Tags.LICENCJA_EX, "Sprawdz czy jest licencja: " + nazwaBazy, e);
                        return false;
                    }
                    finally
                    {
                        // The finally block runs after either return, so the COM manager is
                        // released and the connection closed on success and on failure.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(licManager);
                        if (gtConnection != null)
                            gtConnection.Close();
                    }
    
            }
            return false;
        }
    
        /// <summary>
        /// Checks the licence for Parameters.PodmiotTmp and records its host limit in
        /// MaxLicenseCount before judging the rights version.
        /// </summary>
        public static bool SprawdzLicencjeGTPodmiotu()
        {
            switch (Parameters.Aplikacja)
            {
                case Aplikacja.NAVIREO:
                    return true;
                case Aplikacja.SUBIEKTGT:
                    ADODB.Connection gtConnection = new ADODB.Connection();
                    DbManLib.ILicManager licManager = new DbManLib.CoLicManager();
                    try
                    {
                        ConnectionAPI gtConn = new ConnectionAPI(true);
                        gtConnection.Open(gtConn.ConnectionStringForADODB());
     
                        int idProduktu = 8;
                        DbManLib.LicInfo licInfo = new DbManLib.LicInfo();
                        licInfo.lProgID = idProduktu;
                        licManager.GetLicInfo(gtConnection, Parameters.PodmiotTmp, ref licInfo);
                        // Assigned before the version test, so the limit is stored even when the
                        // method then returns false.
                        Licencja.MaxLicenseCount = licInfo.lHostLimit;
                        // An empty rights version skips the test and the method returns true.
                        if (licInfo.bstrRightsVer.Length > 0)
                        {
                            int wer, ser;
                            // The first character is read as the major number and characters 2 to
                            // 4 as the minor number. For example, "1.150.00" gives wer 1 and ser
                            // 150 and passes, while "1.140.00" gives ser 140 and is rejected. A
                            // failed TryParse leaves 0, which is also rejected. A string shorter
                            // than five characters makes Substring throw, which the catch turns
                            // into false.
                            int.TryParse(licInfo.bstrRightsVer.Substring(0, 1), out wer);
                            int.TryParse(licInfo.bstrRightsVer.Substring(2, 3), out ser);
                            if (wer < 1 || (wer == 1 && ser < 150)) //stara licencja z zlymi uprawnieniami
                                return false;
                        }
                        return true;
                    }
                    catch (Exception e)
                    {
                        Logger.ErrorMsg(Logger.Tags.LICENCJA_EX, "Sprawdz czy jest licencja.", e);
                        return false;
                    }
            }
            
            return false;
        }
    
        /// <summary>
        /// Sets bits in stanLicencji and sets MaxLicenseCount for the given database. The method
        /// only ORs bits into the field and does not clear it, so the result combines with whatever
        /// the field already held. There is no catch here, so exceptions reach the caller after the
        /// finally block runs.
        /// </summary>
        private static void OdswiezStatusLicencji(string nazwaBazy)
        {
            switch (Parameters.Aplikacja)
            {
                case Aplikacja.SUBIEKTGT:
                    ADODB.Connection gtConnection = null;
                    DbManLib.ILicManager licManager = null;
                    gtConnection = new ADODB.ConnectionClass();
                    licManager = new DbManLib.CoLicManager();
                    try
                    {
                        // ConnectionAPI is built here without the true argument used by the two
                        // public check methods.
                        gtConnection.Open(new ConnectionAPI().ConnectionStringForADODB());
                        //sprawdzenie uprawnien
                        DbManLib.LicInfo licInfoERPXL = new DbManLib.LicInfo();
                        // Same major/minor rule as in SprawdzLicencjeGTPodmiotu.
                        licInfoERPXL.lProgID = 8;     
                        licManager.GetLicInfo(gtConnection, nazwaBazy, ref licInfoERPXL);
                        if (licInfoERPXL.bstrRightsVer.Length > 0)
                        {
                            int wer, ser;
                            int.TryParse(licInfoERPXL.bstrRightsVer.Substring(0, 1), out wer);
                            int.TryParse(licInfoERPXL.bstrRightsVer.Substring(2, 3), out ser);
                            if (wer < 1 || (wer == 1 && ser < 150)) //stara licencja z zlymi uprawnieniami
                            {
                                Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.ZleUprawnienia;
                                // The break leaves the switch after the finally block runs. The
                                // GetLicInfoExt query is skipped and MaxLicenseCount keeps its
                                // previous value.
                                break;
                            }
    
                        }
    
                        int zarejestrowane;
                        int wygasle;
                        int demo;
                        int prawidlowe;
                        // Each out value is compared with 1 below. Any other value adds no flag.
                        licManager.GetLicInfoExt(gtConnection, nazwaBazy, idProduktuInGT, out demo,
                            out wygasle, out zarejestrowane, out prawidlowe);
                        if (wygasle == 1)
                        {
                            Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Wygasla;
                            // An expired licence stops further processing, so no other flag is
                            // added and MaxLicenseCount is not updated.
                            break;
                        }
                        if (demo == 1)
                            Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Demo;
                        if (zarejestrowane == 1)
                            Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Zarejestrowana;
                        if (prawidlowe == 1)
                            Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Prawidlowa;
    
                        DbManLib.LicInfo licInfo = new DbManLib.LicInfo();
                        licInfo.lProgID = idProduktuInGT;
                        licManager.GetLicInfo(gtConnection, nazwaBazy, ref licInfo);
                        // Exact equality, so Demo combined with any other bit uses lHostLimit
                        // rather than the single-seat limit.
                        if (Licencja.stanLicencji == Licencja.StatusLicencjiEnum.Demo)
                            Licencja.MaxLicenseCount = 1;
                        else
                            Licencja.MaxLicenseCount = licInfo.lHostLimit;
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(licManager);
                        if (gtConnection != null)
                            gtConnection.Close();
                    }
                    break;
                // Reuses the variables declared in the SUBIEKTGT case, since switch sections share
                // one scope.
                case Aplikacja.NAVIREO:
                    gtConnection = null;
                    licManager = null;
                    gtConnection = new ADODB.ConnectionClass();
                    licManager = new DbManLib.CoLicManager();
                    try
                    {
                        gtConnection.Open(new ConnectionAPI().ConnectionStringForADODB());
                        DbManLib.ErpSubjectState stan = licManager.GetErpState(gtConnection, nazwaBazy);
    
                        // States not listed here add no flag.
                        switch (stan)
                        {
                            case DbManLib.ErpSubjectState.ERPSubjectState_Demo:
                                Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Demo;
                                break;
                            case DbManLib.ErpSubjectState.ERPSubjectState_New:
                                Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.Nowa;
                                break;
                            case DbManLib.ErpSubjectState.ERPSubjectState_Registered:
                                Licencja.stanLicencji |= Licencja.StatusLicencjiEnum.PrawodlowaIZarejestrowana;
                                break;
                        }
    
                        int limitStanowisk;
                        // idProduktuInNavireo is passed by ref, so this call receives the static
                        // field itself.
                        licManager.GetErpHostLimits(gtConnection, nazwaBazy, 1, ref idProduktuInNavireo, out limitStanowisk);
                        // Same rule as in the SUBIEKTGT branch: only a state of exactly Demo
                        // limits the count to 1.
                        if (Licencja.stanLicencji == Licencja.StatusLicencjiEnum.Demo)
                            Licencja.MaxLicenseCount = 1;
                        else
                            Licencja.MaxLicenseCount = limitStanowisk;
                    }
                    finally
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(licManager);
                        if (gtConnection != null)
                            gtConnection.Close();
                    }
    
                   
                    break;
            }
        }
    
        /// <summary>
        /// Matches the exact value of stanLicencji, so combinations without a case of their own
        /// reach default and return true. For example, Demo | Zarejestrowana | Prawidlowa (13)
        /// starts the app.
        /// </summary>
        public static bool RefreshLicenseAndTryRunApp(string podmiot)
        {
            Licencja.OdswiezStatusLicencji(podmiot);
            switch (Licencja.stanLicencji)
            {
                case Licencja.StatusLicencjiEnum.Nowa:
                    MessageBox.Show("Nie można uruchomić Serwera sprzedaży mobilnej. Należy najpierw skonfigurować Navireo", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case Licencja.StatusLicencjiEnum.Wygasla:
                    MessageBox.Show("Wygasła licencja dla podmiotu: " + podmiot, "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case Licencja.StatusLicencjiEnum.Demo:
                    return true;
                // Reached only when Prawidlowa is set alone.
                case Licencja.StatusLicencjiEnum.Prawidlowa:
                    MessageBox.Show("Niepoprawny numer NIP dla podmiotu: " + podmiot, "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case Licencja.StatusLicencjiEnum.PrawodlowaIZarejestrowana:
                    return true;
                case Licencja.StatusLicencjiEnum.Zarejestrowana:
                    return true;
                // Reached only when ZleUprawnienia is the sole bit. OdswiezStatusLicencji stops
                // adding bits after setting it.
                case Licencja.StatusLicencjiEnum.ZleUprawnienia:
                    MessageBox.Show("Niepoprawne uprawnienia dla podmiotu: " + podmiot + ". Potrzeba uprawnienia w wersji co najmniej 1.150.00.", "Powiadomienie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                default:
                    return true;
            }
        }
    
        /// <summary>
        /// Refuses when the active mobile count exceeds MaxLicenseCount, or when the internal
        /// counter already does. Otherwise it takes one slot, which must later be returned through
        /// ReleaseLicense. For example, with a limit of 3, a counter of 2 becomes 3 and true is
        /// returned, while a counter of 4 returns false.
        /// </summary>
        public static bool UseOneLicense()
        {
            // The active count is queried before taking the lock, so only the counter update is
            // serialised.
            int licenseCount = new APIUzytkownikow.UzytkownicyAPI(new ConnectionAPI()).getActiveMobile(Parameters.Podmiot);
            lock (concurrencyFlag)
            {
                if (licenseCount > Licencja.MaxLicenseCount)
                {
                    return false;
                }
                else
                {
                    if (currentLicenseCount > Licencja.MaxLicenseCount)
                    {
                        return false;
                    }
                    else
                    {
                        currentLicenseCount++;
                        return true;
                    }
                }
            }
        }
    
        /// <summary>
        /// Undoes one successful UseOneLicense. The decrement has no lower bound check.
        /// </summary>
        public static void ReleaseLicense()
        {
            lock (concurrencyFlag)
            {
                currentLicenseCount--;
            }
        }
    
        /// <summary>
        /// A modification allows the count to equal the limit, while any other request needs the
        /// count below it. For example, with a limit of 2 and 2 active, the result is true for a
        /// modification and false otherwise.
        /// </summary>
        public static bool isUnusedLicense(bool isModyfication)
        {
            int licenseCount = new APIUzytkownikow.UzytkownicyAPI(new ConnectionAPI()).getActiveMobile(Parameters.Podmiot);
            if (isModyfication)
            {
                return licenseCount <= Licencja.MaxLicenseCount;
            }
            else
            {
                return licenseCount < Licencja.MaxLicenseCount;
            }
            
        }
    }
}
