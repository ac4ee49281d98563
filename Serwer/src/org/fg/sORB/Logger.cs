/*
 * Writes tagged, timestamped log entries, each optionally carrying a device id, a message and an
 * exception, to the file named in StaleSerwer.error_file. All writes go through the four-argument
 * ErrorMsg, which builds the entry in one shared StringBuilder and appends it under the lock on
 * flag, so entries from concurrent threads do not interleave. The static constructor clears the
 * previous log before the first entry is written. When a file has taken enough entries, ErrorMsg
 * rewrites error_file to a numbered part name and carries on there.
 */
using System;
using System.IO;
using System.Text;

namespace org.fg.sORB
{

    public class Logger
    {

        public enum Tags
        {
            THREAD_NEW,
            THERAD_STOP,
            THREAD_FINALLY,
            THREAD_FINALLY_EXCEPTION,
            DBAPI_NEW,
            DBAPI_DELETE,
            DBAPI_EXCEPTION,
            DBAPI_ALREADYEXISTS,
            DBAPI_INFO,
            FGSS_EX,
            DOK_API_EX,
            SORB_EX,
            BRAK,
            CONTROL_THREAD_COUNT,
            CONTROL_THREAD_EX,
            ABORT,
            INTERRUPT,
            ORB_PROT_EX,
            ORB_CL_EX,
            OTHER,
            PDA,
            THREAD_EX,
            CONN_API_EX,
            INITIALIZE_EX,
            USTAWIENIA_EX,
            UZYTKOWNICYAPI_EX,
            REMOTE_OB_EX,
            LICENCJA_EX,
            CREATE_DB,
            SER_DESER

        };
        /// <summary>
        /// Maps each tag to a short label. BRAK, the only tag without a case, gives an empty
        /// string, which ErrorMsg pads to 12 spaces.
        /// </summary>
        public static string TagToString(Tags tag)
        {
            switch (tag)
            {
                case Tags.CONN_API_EX: return "CONAPI_EX";
                case Tags.SER_DESER: return "SER_DES";
                case Tags.INITIALIZE_EX: return "INIT_EX";
                case Tags.USTAWIENIA_EX: return "UST_EX";
                case Tags.UZYTKOWNICYAPI_EX: return "USERAPI_EX";
                case Tags.ABORT: return "ABORT";
                case Tags.INTERRUPT: return "INTERRUPT";
                case Tags.CONTROL_THREAD_COUNT: return "T_COUNT";
                case Tags.CONTROL_THREAD_EX: return "C_T_EX";
                case Tags.DBAPI_ALREADYEXISTS: return "D_EXIS";
                case Tags.DBAPI_EXCEPTION: return "D_EX";
                case Tags.DBAPI_NEW: return "D_NEW";
                case Tags.LICENCJA_EX: return "LIC_EX";
                case Tags.DBAPI_DELETE: return "D_DEL";
                case Tags.DBAPI_INFO: return "D_INFO";
                case Tags.THERAD_STOP: return "[X]";
                case Tags.THREAD_FINALLY: return "T_FINALLY";
                case Tags.THREAD_EX: return "T_EX";
                case Tags.THREAD_FINALLY_EXCEPTION: return "T_FIN_EX";
                case Tags.THREAD_NEW: return "[*]";
                case Tags.FGSS_EX: return "FGSS_EX";
                case Tags.DOK_API_EX: return "DOK_API_EX";
                case Tags.SORB_EX: return "SORB_EX";
                case Tags.ORB_PROT_EX: return "ORB_PR_EX";
                case Tags.REMOTE_OB_EX: return "REMOTE_EX";
                case Tags.ORB_CL_EX: return "ORB_CL_EX";
                case Tags.OTHER: return "OTHER";
                case Tags.PDA: return "PDA";
                case Tags.CREATE_DB: return "C_DB_EX";
                default: return "";
            }
        }

        /// <summary>
        /// This public lock guards sb, items, part and the file path; any other code that takes it
        /// blocks logging until it is released.
        /// </summary>
        public static object flag = new object();

        /// <summary>
        /// items counts entries written to the current file; part is the number the next rotated
        /// file gets.
        /// </summary>
        private static int items = 0;
        private static int part = 1;

        private const string TAB = "\t";
        private const string SEPARATOR = "----------------------------------------";

        /// <summary>
        /// A single buffer reused by every call; it relies on ErrorMsg touching it only inside lock
        /// (flag).
        /// </summary>
        private static StringBuilder sb;

        /// <summary>
        /// Runs once, when Logger is first used, deleting the file at error_file as it stands then,
        /// so each run starts with an empty log.
        /// </summary>
        static Logger()
        {
            lock (flag)
            {
                if (File.Exists(Common.StaleSerwer.error_file))
                {
                    File.Delete(Common.StaleSerwer.error_file);
                }
                sb = new StringBuilder();
            }
        }

        public static void ErrorMsg(Tags tag, String additionalMessage)
        {
            ErrorMsg(tag, additionalMessage, null, null);
        }

        public static void ErrorMsg(Tags tag, String additionalMessage, Exception e)
        {
            ErrorMsg(tag, additionalMessage, e, null);
        }

        public static void ErrorMsg(Tags tag, String additionalMessage, Exception e, String id_PDA)
        {


            lock (flag)
            {
                // When serwer.Parameters.LoggerEnabled is false, the call returns before touching
                // the buffer or the counters.
                if (!serwer.Parameters.LoggerEnabled)
                    return;
                try
                {
                    // Clears whatever the previous call left in the shared buffer.
                    sb.Remove(0, sb.Length);

                    sb.Append(TagToString(tag).PadRight(12));
                    // A custom format giving the day of the month with no month or year, then
                    // hour, minutes and seconds.
                    sb.Append(DateTime.Now.ToString("d H:mm.ss"));
                    if (id_PDA != null)
                    {
                        sb.Append(TAB);
                        sb.Append(id_PDA);
                    }
                    if (additionalMessage != null)
                    {
                        sb.Append(TAB);
                        sb.Append(additionalMessage);
                    }
                    // An exception adds two tab-indented lines under the header line: its message
                    // and its stack trace.
                    if (e != null)
                    {
                        sb.AppendLine();
                        sb.Append(TAB);
                        sb.AppendLine(e.Message);
                        sb.Append(TAB);
                        sb.Append(e.StackTrace);
                    }
                    sb.AppendLine();
                    sb.AppendLine(SEPARATOR);
                    // The count is checked before writing, so each file holds 50001 entries: items
                    // reaches 50001 after that write, and the next call rotates. For example,
                    // bledySerwera.txt becomes bledySerwera_part1.txt; at the next rotation the
                    // name is cut at the last _part and becomes bledySerwera_part2.txt.
                    if (items > 50000)
                    {
                        if (Common.StaleSerwer.error_file.Contains("_part"))
                        {
                            Common.StaleSerwer.error_file = Common.StaleSerwer.error_file.Substring(0, Common.StaleSerwer.error_file.LastIndexOf("_part"));
                            Common.StaleSerwer.error_file = Common.StaleSerwer.error_file + "_part" + part + ".txt";
                        }
                        else
                        {
                            Common.StaleSerwer.error_file = Common.StaleSerwer.error_file.Replace(".txt", "_part" + part + ".txt");
                        }
                        items = 0;
                        part++;
                    }
                    // Any failure while building or appending is swallowed by the catch below, so
                    // the entry is lost and items is not incremented.
                    File.AppendAllText(Common.StaleSerwer.error_file, sb.ToString(), Encoding.Default);
                    items++;
                }
                catch { }
                //zobax oznacza ze nie udalo sie dodac wpisu do loggera :(
            }
        }

    }

}
