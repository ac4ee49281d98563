/*
 * Reads product data from a Subiekt GT database and answers the mobile sales client's product
 * queries, stock queries and synchronisation checks. FindTowar or FindTowarInsTYNKT runs a search,
 * keeps the whole result in lastFindTowar and returns its row and page counts, and GetMoreTowar
 * then cuts pages from that stored table, so a search must come before any page request.
 * ViewTowarDetails fills a Towar from several queries on one acquired connection and stamps it
 * with modification times. towarUpToDate, stanUpToDate and TowarSynchronizationInfo compare those
 * times with values the client already holds. Stock is read for the single warehouse
 * dba.magazynId.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Obiekty;

namespace Towary
{
    public class TowaryAPI
    {
        /// <summary>
        /// Database access object given to the constructor; every query here uses its podmiot,
        /// magazynId and modtime helpers.
        /// </summary>
        private SubiektGTDatabase.DatabaseAPI dba;

        /// <summary>
        /// Full result of the last search, kept for GetMoreTowar; the next search disposes it and
        /// replaces it.
        /// </summary>
        private DataTable lastFindTowar;
        /// <summary>
        /// Holds the page size passed to the last search, not a row count; GetMoreTowar multiplies
        /// it by the page number to find the first row.
        /// </summary>
        private int lastFindTowarRowCount;

        /// <summary>
        /// Stores the access object and then creates the modtime triggers, so these triggers are
        /// set up each time an instance is built.
        /// </summary>
        public TowaryAPI(SubiektGTDatabase.DatabaseAPI api)
        {
            dba = api;

            //dodaj wyzwalacze na aktualzację
            createTriggers();
        }

        /// <summary>
        /// Doubles every apostrophe so the text can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null.
        /// </summary>
        private static string sqlText(string tekst)
        {
            return tekst == null ? null : tekst.Replace("'", "''");
        }

        /// <summary>
        /// Finds a product id by barcode, matching either the main barcode in tw__Towar or any
        /// extra barcode in tw_KodKreskowy.
        /// </summary>
        private int GetID(string kodKreskowy)
        {
            object wynik = dba.ca.RunSqlQueryScalar("SELECT tw_Id FROM tw__Towar WHERE (tw_PodstKodKresk='" + sqlText(kodKreskowy) + "') OR (tw_Id IN (SELECT kk_IdTowar FROM tw_KodKreskowy WHERE kk_Kod='" + sqlText(kodKreskowy) + "'))", dba.podmiot);

            // Both null and DBNull mean no product matched, and the caller gets an exception
            // rather than a default id.
            if (wynik == System.DBNull.Value || wynik == null)
            {
                throw new System.Exception("Brak danych towaru.");
            }

            return (int)wynik;
        }

        /// <summary>
        /// Odczytuje wszystkie informacje o towarze, przyjmuje kod kreskowy jako identyfikator
        /// </summary>
        /// <param name="kodKreskowy">Kod kreskowy</param>
        /// <returns>Towar</returns>
        public Towar ViewTowarDetails(string kodKreskowy)
        {
            // GetID throws when the barcode is unknown, so this overload never reaches the
            // id-based read with an invalid id.
            int id = GetID(kodKreskowy);

            return ViewTowarDetails(id);
        }

        /// <summary>
        /// Odczytuje wszystkie informacje o towarze, przyjmuje jego id jako identyfikator
        /// </summary>
        /// <param name="tw_Id">Id towaru</param>
        /// <returns>Towar</returns>
        public Towar ViewTowarDetails(int tw_Id)
        {
            Towar ret = new Towar();
            SqlConnection conn = null;
            SqlCommand cmd = null;
            SqlDataReader tmpRes = null;
            
            try
            {
                // The connection and command are released in the finally block; every query below
                // reuses this one command, each reader being closed before the next ExecuteReader.
                dba.ca.AcquireConnectionAndCommand(dba.podmiot, out conn, out cmd);

                StringBuilder cmdBuilder;

                ret.AsortymentPowiazany = null;

                // The conversion factor is the factor of the sales unit when tw_JMSprzInna is 1,
                // and 1 otherwise, so later quantities are expressed in the sales unit.
                cmdBuilder = new StringBuilder("SELECT tw_Id, tw_IdGrupa, tw_JednMiarySprz, tw_Nazwa, tw_Opis, tw_IdRabat, tw_Rodzaj, tw_Symbol, tw_IdVatSp, tw_Uwagi, CASE tw_JMSprzInna WHEN 1 THEN (SELECT jm_Przelicznik FROM tw_JednMiary WHERE (jm_IdTowar = tw_Id) AND (jm_IdJednMiary = tw_JednMiarySprz)) ELSE CAST(1 AS Money) END AS jm_Przelicznik, tw_PodstKodKresk AS KodKreskowy, tw__Towar.tw_Zablokowany, tw_PKWiU FROM tw__Towar WHERE ( ");
                cmdBuilder.Append("tw_Id = ");
                cmdBuilder.Append(tw_Id);
                cmdBuilder.Append(')');

                cmd.CommandText = cmdBuilder.ToString();

                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleRow);
                // HasRows is checked only here; an unknown id ends the read with an exception
                // before any other table is queried.
                if (!tmpRes.HasRows)
                    throw new Exception("Brak danych towaru.");

                tmpRes.Read();
                ret.id = (int)tmpRes[0];
                // Nullable group, default discount and VAT ids become -1 when the column is NULL.
                if (tmpRes.IsDBNull(1))
                    ret.Grupa = -1;
                else
                    ret.Grupa = (int)tmpRes[1];
                ret.Jednostka = (string)tmpRes[2];
                ret.JednostkaPrzelicznik = (decimal)tmpRes[10];
                ret.KodKreskowy = (string)tmpRes[11];
                ret.Nazwa = (string)tmpRes[3];
                ret.Opis = (string)tmpRes[4];
                if (tmpRes.IsDBNull(5))
                    ret.RabatDomyslny = -1;
                else
                    ret.RabatDomyslny = (int)tmpRes[5];
                ret.Rodzaj = (int)tmpRes[6];
                ret.Symbol = (string)tmpRes[7];
                if (tmpRes.IsDBNull(8))
                    ret.SprzedazVatId = -1;
                else
                    ret.SprzedazVatId = (int)tmpRes[8];
                ret.Uwagi = (string)tmpRes[9];
                ret.Zablokowany = (bool)tmpRes[12];
                ret.PKWiU = (string)tmpRes[13];
				
                tmpRes.Close();
                tmpRes.Dispose();


                // Stock is read only for the configured warehouse; available stock is total minus
                // reserved.
                cmdBuilder = new StringBuilder("SELECT (st_Stan - st_StanRez) AS ilDost, st_StanRez AS ilZarez FROM tw_Stan WHERE st_TowId = ");
                cmdBuilder.Append(tw_Id);
                cmdBuilder.Append(" AND st_MagId = ");
                cmdBuilder.Append(dba.magazynId);

                cmd.CommandText = cmdBuilder.ToString();
                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleRow);

                tmpRes.Read();
                // Quantities are divided by the sales-unit factor, e.g. 24 base units with factor
                // 12 give 2 sales units.
                ret.IloscDostepna = (decimal)tmpRes[0] / ret.JednostkaPrzelicznik;           
                ret.IloscZarezerwowana = (decimal)tmpRes[1] / ret.JednostkaPrzelicznik;
                tmpRes.Close();
                tmpRes.Dispose();

                cmdBuilder = new StringBuilder("SELECT cht_IdCecha FROM tw_CechaTw WHERE (cht_IdTowar = ");
                cmdBuilder.Append(tw_Id);
                cmdBuilder.Append(")");

                cmd.CommandText = cmdBuilder.ToString();
                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleResult);

                ret.Cechy = new System.Collections.ArrayList();

                while (tmpRes.Read())
                {
                    ret.Cechy.Add(tmpRes[0]);
                }

                tmpRes.Close();
                tmpRes.Dispose();

                // Marks which of the ten price levels have a non-empty name in tw_Parametr; only
                // those levels get an entry in Ceny.
                bool[] nazwy = new bool[10];

                cmd.CommandText = "SELECT twp_NazwaCeny1, twp_NazwaCeny2, twp_NazwaCeny3, twp_NazwaCeny4, twp_NazwaCeny5, twp_NazwaCeny6, twp_NazwaCeny7, twp_NazwaCeny8, twp_NazwaCeny9, twp_NazwaCeny10 FROM tw_Parametr";
                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleRow);
                tmpRes.Read();
                for (int i = 0; i < 10; i++)
                {
                    nazwy[i] = ((string)tmpRes[i]).Length > 0;
                }
                tmpRes.Close();
                tmpRes.Dispose();
                                
                cmdBuilder = new StringBuilder("SELECT tc_CenaNetto1, tc_CenaNetto2, tc_CenaNetto3, tc_CenaNetto4, tc_CenaNetto5, tc_CenaNetto6, tc_CenaNetto7, tc_CenaNetto8, tc_CenaNetto9, tc_CenaNetto10, tc_CenaBrutto1, tc_CenaBrutto2, tc_CenaBrutto3, tc_CenaBrutto4, tc_CenaBrutto5, tc_CenaBrutto6, tc_CenaBrutto7, tc_CenaBrutto8, tc_CenaBrutto9, tc_CenaBrutto10, tc_Zysk1, tc_Zysk2, tc_Zysk3, tc_Zysk4, tc_Zysk5, tc_Zysk6, tc_Zysk7, tc_Zysk8, tc_Zysk9, tc_Zysk10 FROM tw_Cena WHERE (tc_IdTowar = ");
                cmdBuilder.Append(tw_Id);
                cmdBuilder.Append(")"); 

                //uzupełnienie informacji o cenach
                cmd.CommandText = cmdBuilder.ToString();
                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleRow);
                tmpRes.Read();
                ret.Ceny = new Hashtable();

                // Ceny keys run from 1 to 10; column i holds the net price and column i + 10 the
                // gross price of level i + 1.
                for (int i = 0; i < 10; i++)
                {
                    if (nazwy[i])
                    {
                        try
                        {
                            ret.Ceny.Add(i + 1, new Cena((decimal)tmpRes[i], (decimal)tmpRes[i + 10]));
                        }
                        catch (Exception)
                        {
                            // When a price cannot be cast to decimal, for example a NULL column,
                            // the level is still added, with zero net and gross.
                            ret.Ceny.Add(i + 1, new Cena(0, 0));
                        }
                    }
                }
                tmpRes.Close();
                tmpRes.Dispose();

                //kody kreskowe
                cmdBuilder = new StringBuilder("SELECT kk_Kod FROM tw_KodKreskowy WHERE (kk_IdTowar=");
                cmdBuilder.Append(tw_Id);
                cmdBuilder.Append(')');
                cmd.CommandText = cmdBuilder.ToString();
                tmpRes = cmd.ExecuteReader(CommandBehavior.SingleResult);

                ret.KodyKreskowe = new System.Collections.ArrayList();

                while (tmpRes.Read())
                {
                    ret.KodyKreskowe.Add((string)tmpRes[0]);
                }

                tmpRes.Close();
                tmpRes.Dispose();
            }
            finally
            {
                // Closes a reader left open when a query or cast threw partway through, so the
                // connection is released in every case.
                if (tmpRes != null)
                {
                    if (!tmpRes.IsClosed) tmpRes.Close();
                    tmpRes.Dispose();
                }
                dba.ca.ReleaseConnectionAndCommand(ref conn, ref cmd);
            }

            // The timestamps are read after the connection is released, each through its own call.
            ret.UpdateTimeStamp = towarTimeStamp(tw_Id);
            ret.UpdateTimeStampStan = stanTimeStamp(tw_Id);

            return ret;
        }

        /// <summary>
        /// Odczytuje skład kompletu. Zwraca w DataTable cztery kolumny: 'symbol', 'nazwa', 'ilosc' i 'id'; dwie pierwsze to string, trzecia DECIMAL, czwarta to id składnika
        /// </summary>
        public DataTable ViewKompletDetails(object tw_Id)
        {
            // LEFT OUTER JOIN keeps a kit component that has no matching tw__Towar row; its
            // symbol, name and id come back as NULL.
            StringBuilder cmdBuilder = new StringBuilder("SELECT tw__Towar.tw_Symbol AS symbol, tw__Towar.tw_Nazwa AS nazwa, tw_Komplet.kpl_Liczba AS ilosc, tw__Towar.tw_Id AS id FROM tw_Komplet LEFT OUTER JOIN tw__Towar ON tw_Komplet.kpl_IdSkladnik = tw__Towar.tw_Id WHERE (tw_Komplet.kpl_IdKomplet = ");
            cmdBuilder.Append(tw_Id);
            cmdBuilder.Append(')');

            return dba.ca.RunSqlQuery(cmdBuilder.ToString(), dba.podmiot);
        }

        /// <summary>
        /// Odczytuje ilość dostepną
        /// </summary>
        /// <returns></returns>
        public decimal IloscDostepna(int tw_Id)
        {
            // Available stock in base units for the configured warehouse, with no sales-unit
            // conversion.
            StringBuilder cmdBuilder = new StringBuilder("SELECT st_Stan - st_StanRez AS IlDost FROM tw_Stan WHERE (st_TowId = ");
            cmdBuilder.Append(tw_Id);
            cmdBuilder.Append(") AND (st_MagId = ");
            cmdBuilder.Append(dba.magazynId);
            cmdBuilder.Append(')');

            object res = dba.ca.RunSqlQueryScalar(cmdBuilder.ToString(), dba.podmiot);
            // A null result, such as no stock row for this warehouse, is reported as zero.
            if (res == null)
            {
                return 0M;
            }

            return (Decimal)res;
        }

        /// <summary>
        /// Odczytuje ilość zarezerwowana
        /// </summary>
        /// <returns></returns>
        public decimal IloscZarezerwowana(int tw_Id)
        {
            // Reserved stock in base units for the configured warehouse, read the same way as
            // IloscDostepna.
            StringBuilder cmdBuilder = new StringBuilder("SELECT st_StanRez AS IlZarez FROM tw_Stan WHERE (st_TowId = ");
            cmdBuilder.Append(tw_Id);
            cmdBuilder.Append(") AND (st_MagId = ");
            cmdBuilder.Append(dba.magazynId);
            cmdBuilder.Append(')');

            object res = dba.ca.RunSqlQueryScalar(cmdBuilder.ToString(), dba.podmiot);
            if (res == null)
            {
                return 0M;
            }

            return (Decimal)res;
        }


        /// <summary>
        /// Dopasowuje kombinację symbol + nazwa.
        /// </summary>
        /// <param name="symbolNazwa">fraza</param>
        /// <param name="rodzaj">[-1;3]; -1 - bez znaczenia</param>
        /// <param name="grupa">-1 - bez znaczenia; ID grupy</param>
        /// <param name="opis">pusty - bez znaczenia; fraza wyszukiwana w opisie</param>
        /// <param name="orderBy">0- symbol, 1-nazwa</param>
        /// <returns>zwraca ilość przedmiotów pasujących do zapytania oraz liczbę porcji</returns>
        public ArrayList FindTowar(string symbolNazwa, int rodzaj, int grupa, string opis, int rozmiarPorcji, bool nieZerowe, int orderBy)
        {
            // The base query keeps only products that are marked for mobile sale, not blocked and
            // present in the configured warehouse, with quantities already in sales units; each
            // optional filter below is appended with AND.
            StringBuilder cmdBuilder = new StringBuilder("SELECT Temp1.tw_Symbol AS Symbol, Temp1.tw_Nazwa AS Nazwa, (Temp2.st_Stan - Temp2.st_StanRez) / Temp1.jm_Przelicznik AS IloscDostepna, Temp2.st_StanRez / Temp1.jm_Przelicznik AS IloscZarezerwowana, Temp1.tw_Id AS Id FROM (SELECT tw_Symbol, tw_Nazwa, tw_Id, tw_Rodzaj, tw_IdGrupa, tw_Opis , CASE tw_JMSprzInna WHEN 1 THEN (SELECT jm_Przelicznik FROM tw_JednMiary WHERE (jm_IdTowar = tw_Id) AND (jm_IdJednMiary = tw_JednMiarySprz)) ELSE CAST(1 AS Money) END AS jm_Przelicznik FROM tw__Towar WHERE (tw_SprzedazMobilna = 1 AND tw_Zablokowany=0)) AS Temp1 LEFT OUTER JOIN (SELECT st_Stan, st_StanRez, st_TowId, st_MagId FROM tw_Stan) AS Temp2 ON Temp2.st_TowId = Temp1.tw_Id WHERE (Temp2.st_MagId = ");
            cmdBuilder.Append(dba.magazynId);
            cmdBuilder.Append(')');

            // A null or empty phrase adds no filter; otherwise it is matched anywhere inside the
            // symbol or the name.
            if (!(symbolNazwa == null ||  symbolNazwa.Length == 0))
            {
                cmdBuilder.Append(" AND ((Temp1.tw_Symbol LIKE '%");
                cmdBuilder.Append(sqlText(symbolNazwa));
                cmdBuilder.Append("%') OR (Temp1.tw_Nazwa LIKE '%");
                cmdBuilder.Append(sqlText(symbolNazwa));
                cmdBuilder.Append("%'))");
            }
            if(rodzaj>-1)
            {
                cmdBuilder.Append(" AND (Temp1.tw_Rodzaj = ");
                cmdBuilder.Append(rodzaj);
                cmdBuilder.Append(')');
            }
            if (grupa > -1)
            {
                cmdBuilder.Append(" AND (Temp1.tw_IdGrupa = ");
                cmdBuilder.Append(grupa);
                cmdBuilder.Append(')');
            }
            if (!(opis == null || opis.Length == 0))
            {
                cmdBuilder.Append(" AND (Temp1.tw_Opis LIKE '%");
                cmdBuilder.Append(sqlText(opis));
                cmdBuilder.Append("%')");
            }

            // nieZerowe keeps only rows whose available quantity in sales units is above zero.
            if (nieZerowe)
            {
                cmdBuilder.Append(" AND ((Temp2.st_Stan - Temp2.st_StanRez) / Temp1.jm_Przelicznik>0)");
            }

            // Id is the second sort key so rows with equal symbol or name keep a stable order
            // across pages; any orderBy other than 0 or 1 adds no ORDER BY.
            if (orderBy == 0)
                cmdBuilder.Append(" ORDER BY Symbol, Id");
            else if (orderBy == 1)
                cmdBuilder.Append(" ORDER BY Nazwa, Id");


            // Only one search result is kept per instance, so a new search ends paging over the
            // previous one.
            if (lastFindTowar != null)
                lastFindTowar.Dispose();

            lastFindTowar = dba.ca.RunSqlQuery(cmdBuilder.ToString(), dba.podmiot);
            lastFindTowarRowCount = rozmiarPorcji;
            ArrayList ret = new ArrayList(2);
            ret.Add(lastFindTowar.Rows.Count);
            // The page count rounds up, e.g. 25 rows with page size 10 give 2 + 1 = 3 pages;
            // rozmiarPorcji must be positive, since zero makes the integer division throw.
            ret.Add(lastFindTowar.Rows.Count / rozmiarPorcji + (lastFindTowar.Rows.Count % rozmiarPorcji>0 ? 1 : 0));
            return ret;
        }

        /// <summary>
        /// Same contract as FindTowar: it stores the result for GetMoreTowar and returns the row
        /// count and page count, with columns in the same order.
        /// </summary>
        public ArrayList FindTowarInsTYNKT(string searchedString, int rozmiarPorcji, bool nieZerowe, int orderBy)
        {
            // The phrase is matched only as a prefix of twx_Entry in xtw_Ewid, and DISTINCT gives
            // one id per product however many entries match.
            StringBuilder cmdBuilder = new StringBuilder("SELECT Symbol, Nazwa, IloscDostepna / jm_PrzelicznikTmp AS IloscDostepna, IloscZarezerwowana / jm_PrzelicznikTmp AS IloscZarezerwowana, Id FROM (SELECT Symbol, Nazwa, IloscDostepna, IloscZarezerwowana, Id, jm_PrzelicznikTmp FROM (SELECT tw__Towar.tw_Symbol AS Symbol, tw__Towar.tw_Nazwa AS Nazwa, tw_Stan.st_Stan - tw_Stan.st_StanRez AS IloscDostepna, tw_Stan.st_StanRez AS IloscZarezerwowana, tw__Towar.tw_Id AS Id, CASE tw_JMSprzInna WHEN 1 THEN (SELECT jm_Przelicznik FROM tw_JednMiary WHERE (jm_IdTowar = tw_Id) AND (jm_IdJednMiary = tw_JednMiarySprz)) ELSE CAST(1 AS Money) END AS jm_PrzelicznikTmp FROM tw__Towar	LEFT OUTER JOIN tw_Stan ON tw__Towar.tw_Id = tw_Stan.st_TowId WHERE ( tw__Towar.tw_Zablokowany=0 AND tw__Towar.tw_Id IN (SELECT DISTINCT x1.tw_Id FROM tw__Towar AS x1 INNER JOIN xtw_Ewid AS x3 ON x1.tw_Id = x3.twx_IdSource WHERE (x3.twx_Entry LIKE '");
            cmdBuilder.Append(sqlText(searchedString));
            cmdBuilder.Append("%')))	AND (tw_Stan.st_MagId = ");
            cmdBuilder.Append(dba.magazynId);
            cmdBuilder.Append(")	AND (tw__Towar.tw_SprzedazMobilna = 1)) AS Temp1 ");

            // The zero-stock filter sits on the inner derived table so it runs before the outer
            // conversion to sales units.
            if (nieZerowe)
            {
                cmdBuilder.Append(" WHERE ((IloscDostepna / jm_PrzelicznikTmp)>0)");
            }

            cmdBuilder.Append(") AS Temp2 ");

            if (orderBy == 0)
                cmdBuilder.Append("ORDER BY Symbol, Id");
            else if (orderBy == 1)
                cmdBuilder.Append("ORDER BY Nazwa, Id");


            if (lastFindTowar != null)
                lastFindTowar.Dispose();

            // Replaces the stored result and page size exactly as FindTowar does.
            lastFindTowar = dba.ca.RunSqlQuery(cmdBuilder.ToString(), dba.podmiot);

            lastFindTowarRowCount = rozmiarPorcji;
            ArrayList ret = new ArrayList(2);
            ret.Add(lastFindTowar.Rows.Count);
            ret.Add(lastFindTowar.Rows.Count / rozmiarPorcji + (lastFindTowar.Rows.Count % rozmiarPorcji > 0 ? 1 : 0));
            return ret;
        }

        /// <summary>
        /// Returns one page of the stored search, with page numbers starting at 0.
        /// </summary>
        public DataTable GetMoreTowar(int numerPorcji)
        {
            // Paging depends on an earlier call to FindTowar or FindTowarInsTYNKT on this same
            // instance.
            if (lastFindTowar == null)
                throw new Exception("Nie można pobrać kolejnej porcji wyników, należy powtórzyć wyszukiwanie.");

            // Clone copies the columns but no rows, so the page has the same schema as the search
            // result.
            DataTable ret = lastFindTowar.Clone();
            // E.g. page size 10 and page 2 give rows 20 to 29; the loop also stops at the last
            // row, so a page past the end comes back empty.
            int start = lastFindTowarRowCount * numerPorcji;
            int end = start + lastFindTowarRowCount;
            object[] tmpRow = new object[5];
            DataRow copySource;

            for (int i = start; i < end && i<lastFindTowar.Rows.Count; i++)
            {
                copySource = lastFindTowar.Rows[i];
                // Only the first five columns are copied, matching the five columns both searches
                // return.
                for (int j = 0; j < 5; j++)
                {
                    tmpRow[j] = copySource[j];
                }
                // The reused tmpRow array is safe here because Rows.Add builds a new row from the
                // values.
                ret.Rows.Add(tmpRow);
            }

            return ret;
        }

        /// <summary>
        /// Passes to dba.createModtimeTriggers each table with its key columns: tw__Towar keyed by
        /// tw_Id together with three dependent tables given with their product-id column, and
        /// tw_Stan keyed by product and warehouse.
        /// </summary>
        private void createTriggers()
        {
            //wyzwalacze na aktualizację znacznika czasowego towaru
            string[][] towarTable = new string[][]{new string[2]{"tw__Towar","tw_Id"}};
            string[][] connectedTables = new string[][]{new string[2]{"tw_CechaTw","cht_IdTowar"}, 
                                                        new string[2]{"tw_Cena","tc_IdTowar"}, 
                                                        new string[2]{"tw_KodKreskowy","kk_IdTowar"}};
            dba.createModtimeTriggers(towarTable[0], connectedTables);
            // tw_Stan has a two-column key, so its timestamps are kept per product and per
            // warehouse, and it has no dependent tables.
            dba.createModtimeTriggers(new string[3] { "tw_Stan", "st_TowId", "st_MagId" }, null);
        }

        /// <summary>
        /// Uzyskuje znacznik czasowy ostatniej modyfikacji danych o towarze
        /// </summary>
        /// <param name="tw_Id">Id towaru</param>
        /// <returns>Wartość znacznika</returns>
        private long towarTimeStamp(int tw_Id)
        {
            // Key values follow the key columns in order, here one id for tw_Id.
            string[] table = new string[2]{"tw__Towar","tw_Id"};
            int[] id = new int[1]{tw_Id};
            return dba.checkObjectModtime(table, id);
        }

        /// <summary>
        /// Porówuje wartość podanego znacznika z wartością aktualną. Wykorzystywane do określenia aktualności danych o towarze.
        /// </summary>
        /// <param name="timeStamp">Znacznik czasowy</param>
        /// <param name="tw_Id">Id towaru</param>
        /// <returns>Zwraca prawdę, gdy podany znacznik jest równy aktualnemu</returns>
        public bool towarUpToDate(long timeStamp, int tw_Id)
        {
            // True only on exact equality, so a newer or an older client value both count as out
            // of date.
            long actualTimeStamp = towarTimeStamp(tw_Id);
            return actualTimeStamp == timeStamp;
        }
    
        public long stanTimeStamp(int tw_Id)
        {
            // The key pairs the product id with the configured warehouse, in the same column order
            // as the tw_Stan trigger definition.
            return dba.checkObjectModtime(new string[3] { "tw_Stan", "st_TowId", "st_MagId" }, new int[2] { tw_Id, dba.magazynId });
        }

        /// <summary>
        /// Porówuje wartość podanego znacznika z wartością aktualną. Wykorzystywane do określenia aktualności danych o stanie magazynowym towaru.
        /// </summary>
        /// <param name="timeStamp">Znacznik czasowy</param>
        /// <param name="tw_Id">Id towaru</param>
        /// <returns>Zwraca prawdę, gdy podany znacznik jest równy aktualnemu</returns>
        public bool stanUpToDate(long timeStamp, int tw_Id)
        {
            long actualTimeStamp = stanTimeStamp(tw_Id);
            return actualTimeStamp == timeStamp;
        }

        /// <summary>
        /// Merge-joins the client's rows with server mobile-sale products sorted by id and returns
        /// an action code per id. The local table must be sorted by id ascending, with column 0 the
        /// int id, 1 and 2 the product and stock times as long ticks, and 3 a bool flag.
        /// </summary>
        public Hashtable TowarSynchronizationInfo(DataTable lokalne)
        {
            StringBuilder sql = new StringBuilder("SELECT Temp1.tw_Id AS Id, Temp2.tw__Towar_modtime AS modTime, Temp3.tw_Stan_modtime FROM (SELECT tw_Id FROM tw__Towar WHERE (tw_SprzedazMobilna = 1)) AS Temp1 LEFT OUTER JOIN tw__Towar_modtime AS Temp2 ON Temp1.tw_Id = Temp2.tw_Id LEFT OUTER JOIN (SELECT st_TowId, tw_Stan_modtime FROM tw_Stan_modtime WHERE st_MagId = ");
            sql.Append(dba.magazynId);
            sql.Append(") AS Temp3 ON Temp1.tw_Id = Temp3.st_TowId ORDER BY Temp1.tw_Id");
            DataTable sieciowe=dba.ca.RunSqlQuery(sql.ToString(),dba.podmiot);
			Hashtable ret = new Hashtable();

            // With no local rows, every server product is returned with code 0.
            if (lokalne.Rows.Count == 0)
            {
                foreach (DataRow r in sieciowe.Rows)
                    ret.Add(r[0], 0);
                return ret;
            }

            bool equal;
            int pA=0;
            DataRow rowA = lokalne.Rows[pA];
            DateTime modB;


            DataRow rowB;
            int pB;
            for(pB=0;pB<sieciowe.Rows.Count;pB++)
            {
                rowB = sieciowe.Rows[pB];
                if (rowA == null)
                {
                    ret.Add(rowB[0], 0);
                    continue;
                }

                //Dopasowywanie wierszy o takich samych Id
                while ((int)rowA[0] < (int)rowB[0])      //usunięcia dostępu do obiektu utraconego na serwerze
                {
                    // A local id below the current server id has no server counterpart; it gets -1
                    // only when its flag in column 3 is set.
                    if ((bool)rowA[3])
                        ret.Add(rowA[0], -1);
                    pA++;
                    if (pA < lokalne.Rows.Count)
                        rowA = lokalne.Rows[pA];
                    else
                    {
                        // When the local rows run out inside the skip loop, the current server row
                        // is new to the client and gets 0; later server rows get 0 through the
                        // rowA null branch.
                        rowA = null;
                        ret.Add(rowB[0], 0);
                        break;
                    }
                }
                
                if (rowA != null)
                {
                    // E.g. local ids 1, 3 and server ids 2, 3: id 1 gets -1 if flagged, server id
                    // 2 gets 0, and id 3 reaches this comparison.
                    if ((int)rowA[0] == (int)rowB[0])
                    {       //Dalsze sprawdzanie danych z wierszy RowA i RowB, dotyczacyh tego samego towaru
                        equal = true;
                        // A NULL product time on the server counts as no change; otherwise newer
                        // ticks give 1 when flagged and 3 when not.
                        if (!(rowB[1] is System.DBNull))
                        {
                            modB = (DateTime)rowB[1];
                            if (modB.Ticks > (long)rowA[1])
                            {
                                if((bool)rowA[3])
                                    ret.Add(rowA[0], 1);
                                else
                                    ret.Add(rowA[0], 3);
                                equal = false;
                            }
                        }

                        // Stock time is checked only when the product time showed no change,
                        // giving 2 when flagged and 4 when not, so each id gets at most one code.
                        if (equal && !(rowB[2] is System.DBNull) && ((DateTime)rowB[2]).Ticks > (long)rowA[2])
                        {
                            if ((bool)rowA[3])
                                ret.Add(rowA[0], 2);
                            else
                                ret.Add(rowA[0], 4);
                            equal = false;
                        }

                        // An unchanged id gets 5 only when unflagged; an unchanged flagged id gets
                        // no entry at all.
                        if (equal && !(bool)rowA[3])//nie wykryto zmian
                            ret.Add(rowA[0], 5);

                        // The local pointer moves on only after a match; a server id with no local
                        // match leaves it in place for the next server row.
                        pA++;
                        if (pA != lokalne.Rows.Count)
                            rowA = lokalne.Rows[pA];
                        else
                            rowA = null;
                    }
                    else
                    {        //dodanie dostępu do obiektu nie istniejącego w systemie lokalnym
                        // The local id is higher than the server id, so this server product is
                        // absent from the client and gets 0.
                        ret.Add(rowB[0], 0);
                    }
                }
            }            
            //Pozostałe wiersze lokalne nie mają odpowiednika na serwerze
            while(rowA!=null)
            {
                // Local rows left after the last server row get -1 when flagged, like rows skipped
                // inside the loop.
                if ((bool)rowA[3])
                    ret.Add(rowA[0], -1);
                pA++;
                if (pA < lokalne.Rows.Count)
                    rowA = lokalne.Rows[pA];
                else
                    rowA = null;
            }
            // Ids with no entry need no action; callers should read a missing key as "nothing to
            // do".
            return ret;
        }

    }
}
