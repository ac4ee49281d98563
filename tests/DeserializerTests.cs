using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using org.fg;
using Xunit;

namespace tests
{
    /// <summary>
    /// Obiekt czytany przez Deserializer.readObject po nazwie klasy "Tests1Punkt, Tests".
    /// </summary>
    public class Punkt : FGSerializeable
    {
        public int X;
        public string Opis;

        /// <summary>
        /// Fields are read in the order the test writes them, a 32-bit int and then a UTF-8 string.
        /// Swapping the two reads would misalign every later value in the stream.
        /// </summary>
        public void readObject(Deserializer deserializer)
        {
            X = deserializer.readInt32();
            Opis = deserializer.readStringUTF8();
        }
    }

    public class DeserializerTests
    {
        /// <summary>
        /// Zapis wartości w postaci, którą czyta Deserializer.
        /// </summary>
        private class Zapis
        {
            private readonly MemoryStream m = new MemoryStream();

            public Zapis Bajty(byte[] b) { m.Write(b, 0, b.Length); return this; }
            /// <summary>
            /// BitConverter writes in host byte order. The expected values assume the Deserializer
            /// reads that same order.
            /// </summary>
            public Zapis Int(int v) { return Bajty(BitConverter.GetBytes(v)); }
            public Zapis Long(long v) { return Bajty(BitConverter.GetBytes(v)); }
            public Zapis Bajt(byte v) { m.WriteByte(v); return this; }
            public Zapis Bool(bool v) { return Bajt((byte)(v ? 1 : 0)); }
            /// <summary>
            /// A UTF-8 string is a 32-bit byte count followed by the bytes, so an empty string is a
            /// zero count alone. "gęślą" is 5 characters but 8 bytes.
            /// </summary>
            public Zapis Utf8(string s) { byte[] b = Encoding.UTF8.GetBytes(s); return Int(b.Length).Bajty(b); }
            /// <summary>
            /// A marker int, then the character count, then UTF-16 bytes at two per character.
            /// "Zażółć" gives a count of 6 and 12 bytes.
            /// </summary>
            public Zapis Napis(string s) { return Int(-1342303983).Int(s.Length).Bajty(Encoding.Unicode.GetBytes(s)); }
            /// <summary>
            /// decimal.GetBits yields four ints: low, mid, high, flags.
            /// </summary>
            public Zapis Dec(decimal d) { foreach (int i in decimal.GetBits(d)) Int(i); return this; }

            /// <summary>
            /// The whole buffer is sent over a real loopback connection so that the Deserializer
            /// reads through an FGSocketStream.
            /// </summary>
            public Deserializer Czytaj()
            {
                TcpClient[] para = Gniazda.Para();
                byte[] dane = m.ToArray();
                para[0].GetStream().Write(dane, 0, dane.Length);
                return new Deserializer(new FGSocketStream(para[1]));
            }
        }

        [Fact]
        public void CzytaKazdyRodzajWartosci()
        {
            DateTime data = new DateTime(2026, 12, 14, 9, 5, 3);
            // The write order must match the read order below exactly. A leading true reads back
            // as an empty hashtable but as a null DataTable. A hashtable stores its keys and its
            // values in separate runs, each after its own type name. A DataTable stores its name,
            // its column name/type pairs and a row count, then the values row by row.
            Deserializer d = new Zapis()
                .Int(-123456).Long(-9876543210123L).Napis("Zażółć").Utf8("gęślą").Utf8("").Long(data.Ticks)
                .Bajty(BitConverter.GetBytes(2.5f)).Bajt(200).Bool(true).Bool(false).Dec(-12.345m)
                .Int(2).Utf8("System.Decimal").Dec(1.5m).Dec(-0.01m)
                .Bool(false).Int(2).Utf8("System.String").Utf8("a").Utf8("b").Int(2).Utf8("System.Int32").Int(1).Int(2)
                .Bool(true)
                .Bool(false).Utf8("Towary").Int(3).Utf8("Id").Utf8("System.Int32").Utf8("Cena").Utf8("System.Decimal").Utf8("Aktywny").Utf8("System.Boolean")
                .Int(2).Int(7).Dec(9.99m).Bool(true).Int(8).Dec(0m).Bool(false)
                .Bool(true)
                .Int(-252645136).Int(3).Bajty(new byte[] { 1, 2, 255 })
                .Czytaj();

            Assert.Equal(-123456, d.readInt32());
            Assert.Equal(-9876543210123L, d.readLong());
            Assert.Equal("Zażółć", d.readString());
            Assert.Equal("gęślą", d.readStringUTF8());
            Assert.Equal("", d.readStringUTF8());
            Assert.Equal(data, d.readDateTime());
            Assert.Equal(2.5f, d.readSingle());
            Assert.Equal(200, d.readByte());
            Assert.True(d.readBool());
            Assert.False(d.readBool());
            Assert.Equal(-12.345m, d.readDecimal());
            // One type name covers all elements of the list.
            Assert.Equal(new ArrayList { 1.5m, -0.01m }, d.readArrayList());
            Hashtable hash = d.readHashTable();
            Assert.Equal(2, hash.Count);
            Assert.Equal(2, hash["b"]);
            Assert.Empty(d.readHashTable());
            DataTable tabela = d.readDataTable();
            Assert.Equal("Towary", tabela.TableName);
            Assert.Equal(typeof(decimal), tabela.Columns["Cena"].DataType);
            Assert.Equal(new object[] { 8, 0m, false }, tabela.Rows[1].ItemArray);
            Assert.Null(d.readDataTable());
            Assert.Equal(new byte[] { 1, 2, 255 }, d.readBlob());
        }

        [Fact]
        public void CzytaListeObiektowPrzezAutoSerializationDeserialization()
        {
            // Each element repeats its class name after a zero byte. The values that follow must
            // come in the order in which the Telefon fields are read back.
            Zapis zapis = new Zapis().Int(2).Utf8("Obiekty.Telefon");
            foreach (string numer in new[] { "600100200", "22 555 66 77" })
                zapis.Bajt(0).Utf8("Obiekty.Telefon")
                    .Bajt(3).Utf8("Biuro").Bajt(3).Utf8(numer).Bajt(8).Bool(false).Bajt(7).Bajt(2).Bajt(8).Bool(true);

            ArrayList telefony = zapis.Czytaj().readArrayList();

            Obiekty.Telefon drugi = (Obiekty.Telefon)telefony[1];
            Assert.Equal("Biuro", drugi.Nazwa);
            Assert.Equal("22 555 66 77", drugi.Numer);
            Assert.Equal(2, drugi.Rodzaj);
            Assert.True(drugi.Domyslny);
            Assert.Equal("600100200", ((Obiekty.Telefon)telefony[0]).Numer);
        }

        [Fact]
        public void CzytaObiektPoNazwieKlasyIPoReferencji()
        {
            // The first record registers the object under id 5. The second refers to id 5 and must
            // return the same instance, not a new one.
            Deserializer d = new Zapis()
                .Int(285217024).Int(5).Napis("Tests1Punkt, Tests").Int(42).Utf8("środek")
                .Int(-1358909696).Int(5)
                .Czytaj();

            Punkt punkt = (Punkt)d.readObject();
            Assert.Equal(42, punkt.X);
            Assert.Equal("środek", punkt.Opis);
            Assert.Same(punkt, d.readObject());
        }

        [Fact]
        public void OdrzucaNieoczekiwaneDane()
        {
            // Id 9 was never registered, so the first read fails. Each rejected read has to
            // consume only its own record, so that every later assertion starts on its own Int(7).
            Deserializer d = new Zapis()
                .Int(-1358909696).Int(9)
                .Int(285217024).Int(1).Napis("Brak1Klasy")
                .Int(285217024).Int(2).Napis("Org1fg1Deserializer")
                .Int(7)
                .Int(7)
                .Int(7)
                .Czytaj();

            Assert.Equal("could not find object reference", Assert.Throws<Exception>(() => d.readObject()).Message);
            Assert.Equal("class brak.Klasy not found", Assert.Throws<Exception>(() => d.readObject()).Message);
            Assert.Equal("class org.fg.Deserializer is not serializable", Assert.Throws<Exception>(() => d.readObject()).Message);
            Assert.Equal("expected Object, found otherwise", Assert.Throws<Exception>(() => d.readObject()).Message);
            Assert.Equal("String expected", Assert.Throws<Exception>(() => d.readString()).Message);
            Assert.Equal("Blob expected", Assert.Throws<Exception>(() => d.readBlob()).Message);
        }
    }
}
