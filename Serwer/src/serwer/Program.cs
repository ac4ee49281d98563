using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Threading;
using APIUzytkownikow;
using Common;
using Kontrahenci;
using libraryForClientAndServer.DataBaseAPI;
using org.fg.sORB;
using SubiektGTDatabase;
using Towary;

namespace serwer
{
    /// <summary>
    /// Start serwera sprzedaży mobilnej: ustawienia, licencja, a za nią logowanie do bazy podmiotu
    /// i API kontrahentów oraz towarów. Działa do Ctrl+C.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main()
        {
            DatabaseAPI dba = null;
            try
            {
                Parameters.Wczytaj();
                // The licence is checked before any ERP login, so a refusal returns 1 without
                // opening a session.
                if (!Licencja.RefreshLicenseAndTryRunApp(Parameters.Podmiot))
                {
                    Logger.ErrorMsg(Logger.Tags.INITIALIZE_EX, "Licencja nie pozwala uruchomić serwera dla podmiotu: " + Parameters.Podmiot);
                    return 1;
                }

                NameValueCollection ustawienia = ConfigurationManager.AppSettings;
                // If OperatorId is missing or not a number, int.Parse throws; the catch below logs
                // it and returns 1.
                dba = new DatabaseAPI(Parameters.SerwerSQL, Parameters.Podmiot, ustawienia["OperatorImie"], ustawienia["OperatorNazwisko"],
                    int.Parse(ustawienia["OperatorId"]), libraryForClientAndServer.serwer.Encrypt.encryptRC4(ustawienia["OperatorHaslo"]), ustawienia["OperatorHaslo"]);
                // Tables are created only when missing, because the create methods do not check
                // for them.
                if (!dba.ca.TableExists("mobilnySubiektUzytkownicy", Parameters.Podmiot))
                    new UzytkownicyAPI(dba.ca).createMobilnySubiektUzytkownicyTable(Parameters.Podmiot);
                SqlAPI sqlApi = new SqlAPI(dba.ca);
                if (!dba.ca.TableExists("mobilnySubiektInformacje", Parameters.Podmiot))
                    sqlApi.createMobilnysubiektInformationTable(Parameters.Podmiot);
                // A GUID is written only once. Later starts keep the stored one.
                if (sqlApi.getGUIDFromDataBase(Parameters.Podmiot) == null)
                    sqlApi.saveGUIDInDataBase(Guid.NewGuid().ToString(), Parameters.Podmiot);
                new KontrahenciAPI(dba);
                new TowaryAPI(dba);

                RunningSerwer runningSerwer = new RunningSerwer();
                runningSerwer.IsRunning = true;
                // Cancel = true stops Ctrl+C from killing the process, so the loop ends and
                // finally disposes dba.
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; runningSerwer.IsRunning = false; };
                while (runningSerwer.IsRunning)
                    Thread.Sleep(200);
                Synchronization.concurrencyFlag.ApplicationNotStoping = false;
                return 0;
            }
            catch (Exception e)
            {
                Logger.ErrorMsg(Logger.Tags.INITIALIZE_EX, "Start serwera", e);
                return 1;
            }
            finally
            {
                // dba is null when start-up failed before the login, so only a created session is
                // disposed.
                if (dba != null)
                    dba.Dispose();
            }
        }
    }
}
