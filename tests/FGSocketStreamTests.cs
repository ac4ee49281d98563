using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using org.fg;
using Xunit;

namespace tests
{
    public class FGSocketStreamTests
    {
        private static byte[] Dane(int n)
        {
            byte[] dane = new byte[n];
            // Adding i / 256 shifts the pattern in each 256-byte block, so a repeated block is
            // caught. Byte 0 is 0, while byte 256 is (1792 + 1) cast to byte, which is 1.
            for (int i = 0; i < n; i++)
                dane[i] = (byte)(i * 7 + i / 256);
            return dane;
        }

        private static void Zapisz(FGSocketStream strumien, byte[] dane)
        {
            foreach (byte b in dane)
                strumien.nextPut(b);
            // Flushed once, after the last byte, so the payload goes out in one go.
            strumien.flush();
        }

        private static byte[] Odczytaj(FGSocketStream strumien, int n)
        {
            byte[] wynik = new byte[n];
            for (int i = 0; i < n; i++)
                wynik[i] = strumien.next();
            return wynik;
        }

        [Fact]
        public void PrzesylaBajtyBezSzyfrowania()
        {
            TcpClient[] para = Gniazda.Para();
            byte[] dane = Dane(2500);
            Zapisz(new FGSocketStream(para[0]), dane);
            Assert.Equal(dane, Odczytaj(new FGSocketStream(para[1]), dane.Length));
        }

        [Fact]
        public void PrzesylaKilkaSzyfrowanychPaczekNaraz()
        {
            TcpClient[] para = Gniazda.Para();
            FGSocketStream nadawca = new FGSocketStream(para[0]), odbiorca = new FGSocketStream(para[1]);
            // Both ends need the same key string.
            nadawca.AllowEncryptDecrypt("5f4dcc3b5aa765d61d8327deb882cf99");
            odbiorca.AllowEncryptDecrypt("5f4dcc3b5aa765d61d8327deb882cf99");
            byte[] dane = Dane(3500);
            Zapisz(nadawca, dane);
            // The pause lets every packet arrive before the first read, so the receiver gets
            // several packets at once.
            Thread.Sleep(100);
            Assert.Equal(dane, Odczytaj(odbiorca, dane.Length));
        }

        /// <summary>
        /// Paczki docierają po kilka bajtów, więc odbiorca składa nagłówki i paczki z wielu odczytów.
        /// </summary>
        [Fact]
        public void SkladaSzyfrowanePaczkiDocierajaceWCzesciach()
        {
            // The sender writes into the first pair. A relay thread copies to the second pair,
            // where the receiver reads.
            TcpClient[] doPosrednika = Gniazda.Para(), odPosrednika = Gniazda.Para();
            FGSocketStream nadawca = new FGSocketStream(doPosrednika[0]), odbiorca = new FGSocketStream(odPosrednika[1]);
            nadawca.AllowEncryptDecrypt("klucz");
            odbiorca.AllowEncryptDecrypt("klucz");
            byte[] dane = Dane(2500);
            Zapisz(nadawca, dane);
            Thread posrednik = new Thread(() =>
            {
                NetworkStream wejscie = doPosrednika[1].GetStream(), wyjscie = odPosrednika[0].GetStream();
                // A three-byte buffer and a 1 ms pause split headers and packets across many
                // reads.
                byte[] bufor = new byte[3];
                int n;
                while ((n = wejscie.Read(bufor, 0, bufor.Length)) > 0)
                {
                    wyjscie.Write(bufor, 0, n);
                    Thread.Sleep(1);
                }
            });
            // A background thread, so a relay stuck in Read cannot keep the process alive.
            posrednik.IsBackground = true;
            posrednik.Start();
            Assert.Equal(dane, Odczytaj(odbiorca, dane.Length));
            // Closing the sender makes Read return 0, which ends the relay loop so that Join
            // returns.
            doPosrednika[0].Close();
            posrednik.Join();
        }

        [Fact]
        public async Task ZamkniecieWTrakcieNaglowkaKonczyOdczytWyjatkiem()
        {
            TcpClient[] para = Gniazda.Para();
            FGSocketStream odbiorca = new FGSocketStream(para[1]);
            odbiorca.AllowEncryptDecrypt("klucz");
            // Only two bytes of a header arrive before the peer closes. The read must fail rather
            // than wait.
            para[0].GetStream().Write(new byte[] { 20, 0 }, 0, 2);
            para[0].Close();
            Task odczyt = Task.Run(() => odbiorca.next());
            // The ten-second race shows that next() ends on its own instead of hanging.
            Assert.Same(odczyt, await Task.WhenAny(odczyt, Task.Delay(TimeSpan.FromSeconds(10))));
            Assert.Equal("Socket read error", (await Assert.ThrowsAsync<Exception>(() => odczyt)).Message);
        }
    }
}
