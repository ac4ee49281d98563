// Stand-in for the ERP's SQL Server: a small TDS server on a loopback port that answers
// System.Data.SqlClient and hands each statement to PostgreSQL through Npgsql. PostgreSQL does the
// work; this program only speaks TDS and translates the T-SQL that PostgreSQL lacks (INSERT without
// INTO, CREATE TRIGGER ... FOR ... AS with cursors). The LOGIN7 database selects the PostgreSQL
// database of that name; any login is taken.
// Usage: SqlServerStandIn <port> <Npgsql connection string without a database>
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in on 127.0.0.1:" + args[0]);
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Sesja(client, args[1]).Obsluz());
}

/// <summary>One client connection: TDS messages in, PostgreSQL statements out.</summary>
class Sesja
{
    const byte RESULT = 4, DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    const ushort DONE_MORE = 1, DONE_ERROR = 2, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string pgBase;
    NpgsqlConnection pg;
    /// <summary>Database name -> OID last seen; Npgsql keeps the types it loaded per name.</summary>
    static readonly ConcurrentDictionary<string, uint> bazy = new();
    int packetSize = 4096;

    public Sesja(TcpClient client, string pgBase)
    {
        this.client = client;
        stream = client.GetStream();
        this.pgBase = pgBase;
    }

    public void Obsluz()
    {
        try
        {
            while (true)
            {
                (byte typ, byte[] dane) = Czytaj();
                if (dane == null) break;
                switch (typ)
                {
                    case 0x12: Wyslij(PreLogin()); break;
                    case 0x10: Wyslij(Login(dane)); break;
                    case 0x01: Wyslij(Wykonaj(Encoding.Unicode.GetString(dane, PominNaglowki(dane), dane.Length - PominNaglowki(dane)), null, false)); break;
                    case 0x03: Wyslij(Rpc(dane)); break;
                    // Every other message, attention included, gets only a DONE, and an attention
                    // cancels nothing because each batch has already run to its end before the
                    // next message is read. SQL Server stops the running batch on an attention.
                    default: Wyslij(new Tokeny().Done(DONE, typ == 6 ? DONE_ATTN : (ushort)0, 0).Bajty()); break;
                }
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            pg?.Dispose();
            client.Dispose();
        }
    }

    (byte, byte[]) Czytaj()
    {
        var wiadomosc = new MemoryStream();
        byte[] naglowek = new byte[8];
        while (true)
        {
            if (!Wczytaj(naglowek)) return (0, null);
            byte[] dane = new byte[((naglowek[2] << 8) | naglowek[3]) - 8];
            if (!Wczytaj(dane)) return (0, null);
            wiadomosc.Write(dane);
            if ((naglowek[1] & 1) != 0) return (naglowek[0], wiadomosc.ToArray());
        }
    }

    bool Wczytaj(byte[] bufor)
    {
        int przeczytane = 0;
        while (przeczytane < bufor.Length)
        {
            int n = stream.Read(bufor, przeczytane, bufor.Length - przeczytane);
            if (n == 0) return false;
            przeczytane += n;
        }
        return true;
    }

    void Wyslij(byte[] dane)
    {
        int pozycja = 0, numer = 1;
        do
        {
            int n = Math.Min(packetSize - 8, dane.Length - pozycja);
            bool ostatni = pozycja + n == dane.Length;
            byte[] pakiet = new byte[n + 8];
            pakiet[0] = RESULT;
            pakiet[1] = (byte)(ostatni ? 1 : 0);
            pakiet[2] = (byte)((n + 8) >> 8);
            pakiet[3] = (byte)(n + 8);
            pakiet[6] = (byte)numer++;
            Array.Copy(dane, pozycja, pakiet, 8, n);
            stream.Write(pakiet);
            pozycja += n;
        } while (pozycja < dane.Length);
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off), each as type, offset, length.
        byte[][] opcje = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        var t = new Tokeny();
        int offset = opcje.Length * 5 + 1;
        for (int i = 0; i < opcje.Length; i++)
        {
            t.U8((byte)(i == 3 ? 4 : i)).U8((byte)(offset >> 8)).U8((byte)offset).U8(0).U8((byte)opcje[i].Length);
            offset += opcje[i].Length;
        }
        t.U8(0xFF);
        foreach (byte[] o in opcje) t.Dane(o);
        return t.Bajty();
    }

    byte[] Login(byte[] d)
    {
        packetSize = BitConverter.ToInt32(d, 8);
        string baza = Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        var csb = new NpgsqlConnectionStringBuilder(pgBase) { Database = baza };
        pg = new NpgsqlConnection(csb.ConnectionString);
        try
        {
            pg.Open();
            using var cmd = new NpgsqlCommand("SELECT oid FROM pg_database WHERE datname = current_database()", pg);
            uint oid = (uint)cmd.ExecuteScalar();
            if (bazy.TryGetValue(baza, out uint dawny) && dawny != oid)
                pg.ReloadTypes();
            bazy[baza] = oid;
        }
        catch (Exception e)
        {
            return new Tokeny().Blad("Cannot open database \"" + baza + "\" requested by the login. " + e.Message).Done(DONE, DONE_ERROR, 0).Bajty();
        }
        var t = new Tokeny();
        // The old database in this ENVCHANGE is always "master", whatever database the connection
        // actually had. SQL Server reports the real previous one.
        t.Zmiana(1, w => w.BVarChar(baza).BVarChar("master"));
        t.Zmiana(7, w => w.U8(5).Dane(Collation).U8(0));
        t.Zmiana(4, w => w.BVarChar(packetSize.ToString()).BVarChar(packetSize.ToString()));
        t.Z(0xAD, w => w.U8(1).U8(0x74).U8(0).U8(0).U8(4).BVarChar("Microsoft SQL Server").U8(15).U8(0).U8(0x07).U8(0xD0));
        return t.Done(DONE, 0, 0).Bajty();
    }

    static int PominNaglowki(byte[] d) => BitConverter.ToInt32(d, 0);

    byte[] Rpc(byte[] d)
    {
        var r = new Czytnik(d, PominNaglowki(d));
        // Every RPC is run as sp_executesql, whatever procedure it names: the name or procedure ID
        // is skipped, the first parameter is the statement, and the second (the parameter
        // declarations) is read but ignored. SQL Server runs the procedure the request names.
        ushort nazwa = r.U16();
        if (nazwa == 0xFFFF) r.U16();
        else r.Pomin(nazwa * 2);
        r.U16();
        string sql = null;
        var parametry = new List<NpgsqlParameter>();
        for (int i = 0; r.Jeszcze; i++)
        {
            string nazwaParametru = r.BVarChar();
            r.U8();
            object wartosc = r.Wartosc();
            if (i == 0) sql = (string)wartosc;
            else if (i > 1)
            {
                var p = new NpgsqlParameter(nazwaParametru.TrimStart('@'), wartosc ?? DBNull.Value);
                if (wartosc is string || wartosc == null) p.NpgsqlDbType = NpgsqlDbType.Unknown;
                parametry.Add(p);
            }
        }
        return Wykonaj(sql, parametry, true);
    }

    byte[] Wykonaj(string sql, List<NpgsqlParameter> parametry, bool rpc)
    {
        var t = new Tokeny();
        try
        {
            foreach (string polecenie in TSql.Tlumacz(sql))
            {
                using var cmd = new NpgsqlCommand(polecenie, pg);
                if (parametry != null) cmd.Parameters.AddRange(parametry.Select(p => p.Clone()).ToArray());
                using var reader = cmd.ExecuteReader();
                bool wynik = false;
                do
                {
                    if (reader.FieldCount > 0)
                    {
                        Wynik(t, reader, sql, rpc);
                        wynik = true;
                    }
                } while (reader.NextResult());
                reader.Close();
                if (!wynik)
                    t.Done(rpc ? DONEINPROC : DONE, DONE_COUNT | DONE_MORE, reader.RecordsAffected);
            }
        }
        catch (Exception e)
        {
            t.Blad(e is PostgresException pe ? pe.MessageText : e.Message);
            return (rpc ? t.Done(DONEPROC, DONE_ERROR, 0) : t.Done(DONE, DONE_ERROR, 0)).Bajty();
        }
        if (rpc) t.U8(0x79).U32(0).Done(DONEPROC, 0, 0);
        else t.Done(DONE, 0, 0);
        return t.Bajty();
    }

    /// <summary>A result set: column metadata, the rows, and DONE with the row count.</summary>
    static void Wynik(Tokeny t, NpgsqlDataReader reader, string sql, bool rpc)
    {
        int n = reader.FieldCount;
        var wiersze = new List<object[]>();
        while (reader.Read())
        {
            object[] w = new object[n];
            reader.GetValues(w);
            wiersze.Add(w);
        }
        t.U8(0x81).U16((ushort)n);
        var typy = new Typ[n];
        for (int i = 0; i < n; i++)
        {
            typy[i] = Typ.Dla(reader.GetFieldType(i), wiersze.Select(w => w[i]));
            // PostgreSQL folds names to lower case: take the spelling the SQL text used.
            Match m = Regex.Match(sql, @"\b" + Regex.Escape(reader.GetName(i)) + @"\b", RegexOptions.IgnoreCase);
            t.U32(0).U16(1);
            typy[i].Opis(t);
            t.BVarChar(m.Success ? m.Value : reader.GetName(i));
        }
        foreach (object[] w in wiersze)
        {
            t.U8(0xD1);
            for (int i = 0; i < n; i++) typy[i].Wartosc(t, w[i]);
        }
        t.Done(rpc ? DONEINPROC : DONE, DONE_COUNT | DONE_MORE, wiersze.Count, 0xC1);
    }
}

/// <summary>How a result column goes out in TDS, chosen from the .NET type PostgreSQL's values come in.</summary>
class Typ
{
    byte kod;
    int skala;

    public static Typ Dla(Type typ, IEnumerable<object> wartosci)
    {
        if (typ == typeof(int) || typ == typeof(short) || typ == typeof(long)) return new Typ { kod = 0x26 };
        if (typ == typeof(bool)) return new Typ { kod = 0x68 };
        if (typ == typeof(double) || typ == typeof(float)) return new Typ { kod = 0x6D };
        if (typ == typeof(DateTime)) return new Typ { kod = 0x6F };
        if (typ == typeof(byte[])) return new Typ { kod = 0xA5 };
        if (typ != typeof(decimal)) return new Typ { kod = 0xE7 };
        // One scale for the column: the largest the values have, lowered until each fits a .NET decimal.
        var liczby = wartosci.OfType<decimal>().ToList();
        int skala = liczby.Select(l => (decimal.GetBits(l)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
        while (skala > 0 && liczby.Any(l => Mantysa(l, skala) >= BigInteger.Pow(2, 96))) skala--;
        return new Typ { kod = 0x6A, skala = skala };
    }

    static BigInteger Mantysa(decimal wartosc, int skala)
    {
        int[] bity = decimal.GetBits(Math.Abs(wartosc));
        var m = new BigInteger((uint)bity[0]) | (new BigInteger((uint)bity[1]) << 32) | (new BigInteger((uint)bity[2]) << 64);
        int s = (bity[3] >> 16) & 0xFF;
        return s <= skala ? m * BigInteger.Pow(10, skala - s) : BigInteger.Divide(m + BigInteger.Pow(10, s - skala) / 2, BigInteger.Pow(10, s - skala));
    }

    public void Opis(Tokeny t)
    {
        t.U8(kod);
        switch (kod)
        {
            case 0x26: t.U8(4); break;
            case 0x68: t.U8(1); break;
            case 0x6D: case 0x6F: t.U8(8); break;
            case 0x6A: t.U8(17).U8(38).U8((byte)skala); break;
            case 0xA5: t.U16(8000); break;
            default: t.U16(8000).Dane(Sesja.Collation); break;
        }
    }

    public void Wartosc(Tokeny t, object v)
    {
        bool pusta = v == null || v is DBNull;
        switch (kod)
        {
            case 0x26: if (pusta) t.U8(0); else t.U8(4).U32((uint)Convert.ToInt32(v)); break;
            case 0x68: if (pusta) t.U8(0); else t.U8(1).U8((byte)((bool)v ? 1 : 0)); break;
            case 0x6D: if (pusta) t.U8(0); else t.U8(8).Dane(BitConverter.GetBytes(Convert.ToDouble(v))); break;
            case 0x6F:
                if (pusta) { t.U8(0); break; }
                DateTime d = (DateTime)v;
                long dni = (d.Date - new DateTime(1900, 1, 1)).Days;
                long czas = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                if (czas >= 300L * 86400) { dni++; czas = 0; }
                t.U8(8).U32((uint)dni).U32((uint)czas);
                break;
            case 0x6A:
                if (pusta) { t.U8(0); break; }
                byte[] m = Mantysa((decimal)v, skala).ToByteArray();
                byte[] szesnascie = new byte[16];
                Array.Copy(m, szesnascie, Math.Min(m.Length, 16));
                t.U8(17).U8((byte)((decimal)v < 0 ? 0 : 1)).Dane(szesnascie);
                break;
            default:
                if (pusta) { t.U16(0xFFFF); break; }
                byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                t.U16((ushort)b.Length).Dane(b);
                break;
        }
    }
}

/// <summary>Builds a TDS token stream.</summary>
class Tokeny
{
    readonly MemoryStream m = new MemoryStream();

    public Tokeny U8(byte b) { m.WriteByte(b); return this; }
    public Tokeny U16(ushort v) { m.Write(BitConverter.GetBytes(v)); return this; }
    public Tokeny U32(uint v) { m.Write(BitConverter.GetBytes(v)); return this; }
    public Tokeny Dane(byte[] b) { m.Write(b); return this; }
    public Tokeny BVarChar(string s) => U8((byte)s.Length).Dane(Encoding.Unicode.GetBytes(s));
    public Tokeny UsVarChar(string s) => U16((ushort)s.Length).Dane(Encoding.Unicode.GetBytes(s));
    public byte[] Bajty() => m.ToArray();

    /// <summary>A token with a two-byte length before its body.</summary>
    public Tokeny Z(byte token, Action<Tokeny> tresc)
    {
        var w = new Tokeny();
        tresc(w);
        byte[] b = w.Bajty();
        return U8(token).U16((ushort)b.Length).Dane(b);
    }

    public Tokeny Zmiana(byte typ, Action<Tokeny> wartosci) => Z(0xE3, w => { w.U8(typ); wartosci(w); });

    public Tokeny Done(byte token, ushort status, long wiersze, ushort polecenie = 0)
    {
        U8(token).U16(status).U16(polecenie);
        m.Write(BitConverter.GetBytes(wiersze));
        return this;
    }

    public Tokeny Blad(string tekst) => Z(0xAA, w => w.U32(50000).U8(1).U8(16).UsVarChar(tekst).BVarChar("SqlServerStandIn").BVarChar("").U32(1));
}

/// <summary>Reads RPC parameters.</summary>
class Czytnik
{
    readonly byte[] d;
    int p;

    public Czytnik(byte[] d, int p)
    {
        this.d = d;
        this.p = p;
    }

    public bool Jeszcze => p < d.Length;
    public void Pomin(int n) => p += n;
    public byte U8() => d[p++];
    public ushort U16() { p += 2; return BitConverter.ToUInt16(d, p - 2); }
    public int I32() { p += 4; return BitConverter.ToInt32(d, p - 4); }
    byte[] Bajty(int n) { p += n; return d[(p - n)..p]; }
    public string BVarChar() => Encoding.Unicode.GetString(Bajty(U8() * 2));

    /// <summary>TYPE_INFO and the value of one parameter; null for NULL.</summary>
    public object Wartosc()
    {
        byte typ = U8();
        switch (typ)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24:
                {
                    U8();
                    int n = U8();
                    if (n == 0) return null;
                    byte[] b = Bajty(n);
                    if (typ == 0x68) return b[0] != 0;
                    if (typ == 0x24) return new Guid(b);
                    if (typ == 0x6D) return n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
                    if (typ == 0x6F) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (double)TimeSpan.TicksPerSecond / 300));
                    return n switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => (object)BitConverter.ToInt64(b) };
                }
            case 0x6A: case 0x6C:
                {
                    U8();
                    U8();
                    byte skala = U8();
                    int n = U8();
                    if (n == 0) return null;
                    bool dodatnia = U8() == 1;
                    var m = new BigInteger(Bajty(n - 1), isUnsigned: true);
                    decimal w = (decimal)m / (decimal)Math.Pow(10, skala);
                    return dodatnia ? w : -w;
                }
            case 0xE7: case 0xA7: case 0xA5: case 0xEF: case 0xAF:
                {
                    ushort max = U16();
                    if (typ != 0xA5) Pomin(5);
                    byte[] b;
                    if (max == 0xFFFF)
                    {
                        ulong dlugosc = BitConverter.ToUInt64(Bajty(8));
                        if (dlugosc == ulong.MaxValue) return null;
                        var s = new MemoryStream();
                        for (int n = I32(); n > 0; n = I32()) s.Write(Bajty(n));
                        b = s.ToArray();
                    }
                    else
                    {
                        ushort n = U16();
                        if (n == 0xFFFF) return null;
                        b = Bajty(n);
                    }
                    if (typ == 0xA5) return b;
                    return typ == 0xE7 || typ == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            default:
                throw new NotSupportedException("Parameter type 0x" + typ.ToString("X2") + " is not supported by the stand-in.");
        }
    }
}

/// <summary>Translates the T-SQL PostgreSQL lacks.</summary>
static class TSql
{
    static readonly HashSet<string> Instrukcje = new HashSet<string> { "DECLARE", "OPEN", "FETCH", "CLOSE", "DEALLOCATE", "BEGIN", "END", "WHILE", "IF", "ELSE", "INSERT", "UPDATE", "DELETE" };

    public static string[] Tlumacz(string sql)
    {
        Match m = Regex.Match(sql, @"^\s*CREATE\s+TRIGGER\s+(\w+)\s+ON\s+(\w+)\s+FOR\s+(\w+(?:\s*,\s*\w+)*)\s+AS\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (!m.Success)
            return new[] { Regex.Replace(sql, @"^\s*INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase) };
        string nazwa = m.Groups[1].Value, tabela = m.Groups[2].Value;
        string[] zdarzenia = m.Groups[3].Value.ToUpperInvariant().Split(',').Select(z => z.Trim()).ToArray();
        var parser = new Parser(m.Groups[4].Value);
        string tresc = parser.Wszystko();
        // Transition tables are allowed only on single-event triggers.
        string przejscia = zdarzenia.Length > 1 ? "" : zdarzenia[0] switch
        {
            "INSERT" => "REFERENCING NEW TABLE AS inserted ",
            "DELETE" => "REFERENCING OLD TABLE AS deleted ",
            _ => "REFERENCING NEW TABLE AS inserted OLD TABLE AS deleted "
        };
        return new[]
        {
            "CREATE FUNCTION \"" + nazwa + "\"() RETURNS trigger LANGUAGE plpgsql AS $$ DECLARE fetch_status int := -1; "
                + string.Join(" ", parser.Deklaracje) + " BEGIN " + tresc + " RETURN NULL; END $$",
            "CREATE TRIGGER \"" + nazwa + "\" AFTER " + string.Join(" OR ", zdarzenia) + " ON " + tabela + " " + przejscia
                + "FOR EACH STATEMENT EXECUTE FUNCTION \"" + nazwa + "\"()"
        };
    }

    /// <summary>A trigger body's statements into PL/pgSQL; DECLAREs go to the function's declarations.</summary>
    class Parser
    {
        readonly List<string> t;
        int p;
        public readonly List<string> Deklaracje = new List<string>();

        public Parser(string tresc)
        {
            t = Regex.Matches(tresc, @"'(?:[^']|'')*'|@@?\w+|\w+|<>|<=|>=|!=|\S").Select(x => x.Value).ToList();
        }

        string Kolejny => p < t.Count ? t[p].ToUpperInvariant() : null;

        static string Zmienna(string s) => s.ToLowerInvariant() == "@@fetch_status" ? "fetch_status" : s.StartsWith("@") ? "_" + s.Substring(1) : s;

        public string Wszystko()
        {
            var sb = new StringBuilder();
            while (p < t.Count) sb.Append(Instrukcja());
            return sb.ToString();
        }

        /// <summary>Tokens from here to the next statement keyword outside parentheses (at least one).</summary>
        string DoInstrukcji()
        {
            var w = new List<string>();
            int glebokosc = 0;
            do
            {
                if (t[p] == "(") glebokosc++;
                if (t[p] == ")") glebokosc--;
                w.Add(Zmienna(t[p++]));
            } while (p < t.Count && !(glebokosc == 0 && Instrukcje.Contains(Kolejny)));
            return string.Join(" ", w);
        }

        string Warunek()
        {
            if (Kolejny != "(") return DoInstrukcji();
            var w = new List<string>();
            int glebokosc = 0;
            do
            {
                if (t[p] == "(") glebokosc++;
                if (t[p] == ")") glebokosc--;
                w.Add(Zmienna(t[p++]));
            } while (glebokosc > 0);
            return string.Join(" ", w);
        }

        string Instrukcja()
        {
            switch (Kolejny)
            {
                case "DECLARE":
                    p++;
                    string nazwa = Zmienna(t[p++]);
                    if (Kolejny == "CURSOR")
                    {
                        p += 2;
                        Deklaracje.Add(nazwa + " CURSOR FOR " + DoInstrukcji() + ";");
                    }
                    else Deklaracje.Add(nazwa + " " + t[p++] + ";");
                    return "";
                case "OPEN": case "CLOSE":
                    p += 2;
                    return t[p - 2] + " " + t[p - 1] + "; ";
                case "DEALLOCATE":
                    p += 2;
                    return "";
                case "FETCH":
                    return DoInstrukcji() + "; fetch_status := CASE WHEN FOUND THEN 0 ELSE -1 END; ";
                case "BEGIN":
                    p++;
                    var sb = new StringBuilder();
                    while (Kolejny != "END") sb.Append(Instrukcja());
                    p++;
                    return sb.ToString();
                case "WHILE":
                    p++;
                    string dopoki = Warunek();
                    return "WHILE " + dopoki + " LOOP " + Instrukcja() + " END LOOP; ";
                case "IF":
                    p++;
                    string warunek = Warunek();
                    string wtedy = Instrukcja();
                    string inaczej = "";
                    if (Kolejny == "ELSE")
                    {
                        p++;
                        inaczej = " ELSE " + Instrukcja();
                    }
                    return "IF " + warunek + " THEN " + wtedy + inaczej + " END IF; ";
                default:
                    return DoInstrukcji() + "; ";
            }
        }
    }
}
