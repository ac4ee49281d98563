/*
 * Holds constants and lookup data shared by other code: byte widths of primitive values, one-byte
 * type codes paired with type-name strings, header sizes, an email pattern, the log file path, and
 * a table of login error messages keyed by number. The only code that runs is field initialization
 * and the static constructor that fills that table.
 */
using System;


namespace Common
{
    static public class Stale
    {
        /// <summary>
        /// A DateTime is given the width of a double, 8 bytes, not the size of its own struct.
        /// </summary>
        public const int DateTimeByteSize = sizeof(double); /// 8
        public const int SingleByteSize = sizeof(Single); /// 4
        public const int StringAddByteSize = sizeof(int); /// 4
        public const int LongByteSize = sizeof(Int64); /// 8
        /// <summary>
        /// Four 32-bit parts make 16 bytes, the same number of ints that decimal.GetBits yields.
        /// </summary>
        public const int DecimalByteSize = sizeof(int) * 4; /// 16
        public const int IntByteSize = sizeof(int); /// 4
        public const int headerSize = 7;
        public const int hashHeader = 6;
        public const int arrayListHeader = 5;

        public const int hashSizeWhenEmptyOrNull = sizeof(int); /// 4

        public const int byteSize = sizeof(Byte); /// 1
        public const int boolSize = sizeof(Boolean); /// 1

        /// <summary>
        /// One-byte type codes 1 to 12, each paired with the sXxx name string below; 0 marks any
        /// type outside the list and has no name string.
        /// </summary>
        public const byte _Int32 = 1;
        public const byte _Int64 = 2;
        public const byte _String = 3;
        public const byte _DateTime = 4;
        public const byte _Single = 5;
        public const byte _Decimal = 6;
        public const byte _Byte = 7;
        public const byte _Boolean = 8;
        public const byte _Hashtable = 9;
        public const byte _ArrayList = 10;
        public const byte _DataTable = 11;
        public const byte _Array = 12;
        public const byte _Other = 0;

        public const String sInt32 = "System.Int32";
        public const String sInt64 = "System.Int64";
        public const String sString = "System.String";
        public const String sDateTime = "System.DateTime";
        public const String sSingle = "System.Single";
        public const String sDecimal = "System.Decimal";
        public const String sByte = "System.Byte";
        public const String sBoolean = "System.Boolean";
        public const String sHashtable = "System.Collections.HashTable";
        public const String sArrayList = "System.Collections.ArrayList";
        public const String sDataTable = "System.Data.DataTable";
        public const String sArray = "System.Array";

        public static String emailPattern = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";

    }

    public class StaleSerwer
    {
        /// <summary>
        /// Plik dziennika; Logger przy starcie go usuwa, a po zapełnieniu zmienia na _partN.txt.
        /// </summary>
        public static string error_file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bledySerwera.txt");
    }

    public class Errors
    {
        /// <summary>
        /// ErrorList hands out this same instance, so a change made through it is seen by every
        /// caller.
        /// </summary>
        private static System.Collections.Hashtable errors = new System.Collections.Hashtable();
        public static System.Collections.Hashtable ErrorList { get { return errors; } }

        /// <summary>
        /// Runs once, before Errors is first used. The keys are 1 to 8 and 11, so a lookup of 9, 10
        /// or any other number gets null from the Hashtable indexer.
        /// </summary>
        static Errors()
        {
            errors.Add(1, "Nie można zalogować się, ponieważ użytkownik nie ma przyporządkowanego domyślnego magazynu.");
            errors.Add(2, "Nie można zalogować się, ponieważ licencja wygasła.");
            errors.Add(3, "Nie ma takiego użytkownika.");
            errors.Add(4, "Niepoprawne hasło.");
            errors.Add(5, "Brakuje wolnych użytkowników, powiadom firmę InsERT");
            errors.Add(6, "Użytkownik jest nieaktywny.");
            errors.Add(7, "Nie udało się zalogować.");
            errors.Add(8, "Nie można się zalogować, ponieważ brakuje wolnych licencji.");
            errors.Add(11, "Użytkownik nie ma ustawionego żadnego widocznego poziomu cen. Nie można się zalogować.");
        }
    }

}
