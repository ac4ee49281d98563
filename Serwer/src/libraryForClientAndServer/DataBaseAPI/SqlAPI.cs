/*
 * Wraps a ConnectionAPI to keep a single text identifier in the table mobilnySubiektInformacje,
 * passing podmiot through to each SQL call. The table must be created before the value can be read
 * or saved. Every method logs a failure and rethrows it to the caller.
 */
using System;
using SubiektGTDatabase;
using org.fg.sORB;
using Common;


namespace libraryForClientAndServer.DataBaseAPI
{

    public class SqlAPI
    {
        private ConnectionAPI dba;

        public SqlAPI(ConnectionAPI api)
        {
            // A null connection is logged and rejected here, so later methods can use dba without
            // checking it.
            if (api == null) { Logger.ErrorMsg(Logger.Tags.OTHER, "Musisz podac zainicjowane api!", null, null); throw new Exception("Musisz podac zainicjowane api!"); }
            dba = api;
        }

        public void createMobilnysubiektInformationTable(string podmiot)
        {
            try
            {
                dba.RunSQL("CREATE TABLE mobilnySubiektInformacje(msi_GUID VARCHAR(100))", podmiot);
            }

            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.CREATE_DB, "createMobilnysubiektInformationTable", e, null); throw; }

        }

        public string getGUIDFromDataBase(string podmiot)
        {
            string result = null;

            try
            {
                var table = dba.RunSqlQuery("SELECT msi_GUID FROM mobilnySubiektInformacje", podmiot);

                if (table != null && table.Rows.Count > 0)
                {
                    // Only the first row is read; the result stays null when the query gives no
                    // table, no rows, or a non-string value such as DBNull.
                    result = table.Rows[0]["msi_GUID"] as string;
                }
            }

            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.OTHER, "getGUIDFromDataBase", e, null); throw; }

            return result;
        }

        public void saveGUIDInDataBase(string GUID, string podmiot)
        {
            try
            {
                // Each call adds a row rather than replacing one. Single quotes are doubled so the
                // value stays inside the SQL literal, and null is stored as an empty string.
                dba.RunSQL("INSERT mobilnySubiektInformacje (msi_GUID) VALUES ('" + (GUID ?? "").Replace("'", "''") + "')", podmiot);
            }

            catch (Exception e) { Logger.ErrorMsg(Logger.Tags.OTHER, "saveGUIDInDataBase", e, null); throw; }
        }

    }


}
