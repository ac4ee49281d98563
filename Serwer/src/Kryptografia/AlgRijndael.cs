using System;
using System.Security.Cryptography;
using System.Text;

namespace Kryptografia
{
    /// <summary>
    /// AES (Rijndael, CBC, PKCS7) dla szyfrowanych paczek FGSocketStream. Klucz i wektor wynikają
    /// z tekstu md5, więc ten sam tekst po obu stronach daje te same przekształcenia.
    /// </summary>
    public class AlgRijndael : IDisposable
    {
        private RijndaelManaged rijndael;

        public AlgRijndael(string md5)
        {
            byte[] tekst = Encoding.UTF8.GetBytes(md5);
            rijndael = new RijndaelManaged();
            rijndael.Mode = CipherMode.CBC;
            rijndael.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
                rijndael.Key = sha.ComputeHash(tekst);
            using (MD5 skrot = MD5.Create())
                rijndael.IV = skrot.ComputeHash(tekst);
        }

        public ICryptoTransform getEncryptorTransform()
        {
            return rijndael.CreateEncryptor();
        }

        public ICryptoTransform getDecryptorTransform()
        {
            return rijndael.CreateDecryptor();
        }

        public void Dispose()
        {
            rijndael.Clear();
        }
    }
}
