using System.Text;

namespace libraryForClientAndServer.serwer
{
    /// <summary>
    /// Koduje hasła przekazywane bibliotece ERP: RC4 ze stałym kluczem po bajtach UTF-8 tekstu,
    /// wynik jako tekst szesnastkowy.
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// Every encoded password depends on this key.
        /// </summary>
        private const string klucz = "MobilnySerwerSprzedazy";

        public static string encryptRC4(string tekst)
        {
            byte[] k = Encoding.UTF8.GetBytes(klucz);
            // Null is treated as empty text and gives an empty result.
            byte[] dane = Encoding.UTF8.GetBytes(tekst ?? "");
            byte[] s = new byte[256];
            for (int i = 0; i < 256; i++)
                s[i] = (byte)i;
            // Key schedule: permutes s using the key bytes, repeating the key as needed.
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + k[i % k.Length]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            StringBuilder wynik = new StringBuilder(dane.Length * 2);
            for (int n = 0, i = 0, j = 0; n < dane.Length; n++)
            {
                i = (i + 1) & 0xFF;
                j = (j + s[i]) & 0xFF;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                // Two upper-case hex digits per byte, so 3 UTF-8 bytes give 6 characters.
                wynik.Append((dane[n] ^ s[(s[i] + s[j]) & 0xFF]).ToString("X2"));
            }
            return wynik.ToString();
        }
    }
}
