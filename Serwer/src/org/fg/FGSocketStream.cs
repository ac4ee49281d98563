/*
 * Carries a TCP byte stream one byte at a time, with optional encryption. Writes gather in a
 * 1000-byte buffer that is sent when full or on flush, and reads refill a 1000-byte buffer from
 * the socket. After AllowEncryptDecrypt, each sent buffer becomes a packet: a 4-byte little-endian
 * total length, then ciphertext. next then runs a three-state machine (Paczka) that rebuilds
 * packets split across socket reads or packed together in one, decrypting each once it is whole.
 * The socket must be set, by constructor or setTcpClient, before the first read or the first
 * buffer is sent.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using org.fg.sORB;
using Kryptografia;

namespace org.fg {
  public class FGSocketStream : IDisposable {
    /// <summary>
    ///  Zmienne pod obsługę szyfrowania
    /// </summary>
    private long length;
    /// <summary>
    /// Saved memCrypto position, put back after appending so the decrypting stream keeps reading
    /// from where it was.
    /// </summary>
    private long position;
    /// <summary>
    /// Bytes of the current packet received so far, header included.
    /// </summary>
    private long read;
    /// <summary>
    /// Count of header bytes carried to the front of mReadBufferEncrypted when a read ended inside
    /// a header; the next socket read lands after them.
    /// </summary>
    private int startPosition;
    /// <summary>
    /// State that next resumes in; it starts as nowaPaczka, the enum default.
    /// </summary>
    private Paczka paczka;
    /// <summary>
    /// start and ile give the offset and count in mReadBufferEncrypted of bytes already read that
    /// belong to the following packet.
    /// </summary>
    private int start;
    private int ile;

    /// <summary>
    /// Zmienne pod obsługę strumieni odczytu/zapisu
    /// </summary>
    private int mReadValidDecryptedBytes;
    /// <summary>
    /// Next byte of mReadBuffer to return; next serves from the buffer while this is below the
    /// count of bytes last decrypted or read.
    /// </summary>
    private int mReadIndex;
    private int mReadValidBytes;
    /// <summary>
    /// Count of bytes waiting in mWriteBuffer; nextPut never lets it pass memorySize.
    /// </summary>
    private int mWriteIndex;

    /// <summary>
    /// Tablice danych logiczych(niezaszyfrowanych)
    /// </summary>
    private byte[] mWriteBuffer;
    private byte[] mReadBuffer;

    /// <summary>
    /// Tablica danych fizycznych(zaszyfrowanych)
    /// </summary>
    private byte[] mReadBufferEncrypted;

    private AlgRijndael aes;

    private TcpClient mTcpClient;
    private NetworkStream mStream;

    private CryptoStream cryptoRead;
    private CryptoStream cryptoWrite;
    private MemoryStream memCrypto;

    /// <summary>
    /// Plain buffer size; the encrypted read buffer is twice this, which caps the packet length
    /// CheckPacketLength accepts at 2000.
    /// </summary>
    private int memorySize = 1000;
    /// <summary>
    /// Size of the length header in bytes.
    /// </summary>
    private int memoryOffset = 4;
    private string md5 = "";
    private bool allowEncryptDecrypt;

    /// <summary>
    /// Turns encryption on at most once; later calls, even with another string, are ignored. The
    /// cipher is built from the given string and serves both directions from the next read or write
    /// on.
    /// </summary>
    public void AllowEncryptDecrypt(string md5) {
      if (!allowEncryptDecrypt) {
        this.md5 = md5;
        this.allowEncryptDecrypt = true;
        aes = new AlgRijndael(md5);
      }
    }

    /// <summary>
    /// The encrypted read buffer and memCrypto get twice the plain size, so one socket read can
    /// hold more than one plain buffer's worth.
    /// </summary>
    private void PrepareStreams() {
      memCrypto = new MemoryStream(2 * memorySize);
      mReadBuffer = new byte[memorySize];
      mWriteBuffer = new byte[memorySize];
      mReadBufferEncrypted = new byte[2 * memorySize];
      mWriteIndex = 0;
    }

    /// <summary>
    /// Leaves the socket unset; setTcpClient must be called before next reads or a buffer is sent.
    /// </summary>
    public FGSocketStream() {
      PrepareStreams();
    }

    /// <summary>
    ///  Konstruktor przyjmuje połączenie sieciowe
    /// </summary>
    public FGSocketStream(TcpClient client) {
      setTcpClient(client);
      PrepareStreams();
    }

    /// <summary>
    ///  Odczyt danych ze strumienia
    /// </summary>
    public byte next() {
      // Dane w buforze odczytu
      if (mReadIndex < mReadValidDecryptedBytes) {
        mReadIndex += 1;
        return mReadBuffer[mReadIndex - 1];
      }

      // Odszyfrowujemy dane
      if (allowEncryptDecrypt) {
        // Loops until a packet decrypts to at least one byte. A step that needs more data, or
        // whose packet decrypts to nothing, leaves the switch and runs again in its new state.
        while (true) {
          switch (paczka) {
            case Paczka.nowaPaczka:
              // Reads after any carried header bytes; the total then counts them too.
              mReadValidBytes =
                mStream.Read(mReadBufferEncrypted,
                             startPosition,
                             mReadBufferEncrypted.Length - startPosition);
              if (startPosition > 0 && mReadValidBytes > 0) {
                mReadValidBytes += startPosition;
              }

              startPosition = 0;
              read = mReadValidBytes;
              if (mReadValidBytes == 0) {
                Logger.ErrorMsg(Logger.Tags.FGSS_EX,
                                "Socket read error");
                throw new Exception("Socket read error");
              }
              // Fewer bytes than a header: keep them at the front and read again so the length can
              // be parsed.
              if (mReadValidBytes < memoryOffset) {
                startPosition = mReadValidBytes;
                continue;
              }
              // Rebuilds the little-endian length from bytes 3 down to 1, then adds byte 0; e.g.
              // header F4 03 00 00 gives 0x3F4 = 1012.
              length = 0;
              for (int cnt = memoryOffset - 1; cnt > 0; --cnt) {
                length += mReadBufferEncrypted[cnt];
                length <<= 8;
              }
              length += mReadBufferEncrypted[0];
              CheckPacketLength();
              // Exactly one whole packet: decrypt everything after the header. Closing cryptoRead
              // also closes memCrypto, so a new one is made.
              if (length == read) {
                memCrypto.Write(mReadBufferEncrypted,
                                memoryOffset,
                                (int)(read - memoryOffset));
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                paczka = Paczka.nowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length < read) {
                memCrypto.Write(mReadBufferEncrypted,
                                memoryOffset,
                                (int)(length - memoryOffset));
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                start = (int)(length);
                ile = (int)(read - length);
                paczka = Paczka.czesciowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length > read) {
                memCrypto.Write(mReadBufferEncrypted,
                                memoryOffset,
                                (int)(read - memoryOffset));
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                paczka = Paczka.duzaPaczka;
              }
              break;

            case Paczka.czesciowaPaczka:
              // Leftover too short for a header: move it to the front of the buffer and let
              // nowaPaczka add the next read after it.
              if (ile < memoryOffset) {
                for (int i = 0; i < ile; ++i) {
                  mReadBufferEncrypted[i] = mReadBufferEncrypted[start + i];
                }
                startPosition = ile;
                paczka = Paczka.nowaPaczka;
                continue;
              }
              length = 0;
              // The leftover bytes become the first bytes counted for this packet.
              read = 0;
              for (int i = memoryOffset - 1; i > 0; --i) {
                length += mReadBufferEncrypted[start + i];
                length <<= 8;
              }
              length += mReadBufferEncrypted[start];
              CheckPacketLength();
              if (length == ile) {
                memCrypto.Write(mReadBufferEncrypted,
                                start + memoryOffset,
                                ile - memoryOffset);
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                paczka = Paczka.nowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length < ile) {
                memCrypto.Write(mReadBufferEncrypted,
                                start + memoryOffset,
                                (int)length - memoryOffset);
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                start = (int)(start + length);
                ile = (int)(ile - length);
                paczka = Paczka.czesciowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length > ile) {
                memCrypto.Write(mReadBufferEncrypted,
                                start + memoryOffset,
                                ile - memoryOffset);
                cryptoRead =
                  new CryptoStream(memCrypto,
                                   aes.getDecryptorTransform(),
                                   CryptoStreamMode.Read);
                memCrypto.Position = 0;
                paczka = Paczka.duzaPaczka;
                read += ile;
              }
              break;

            case Paczka.duzaPaczka:
              mReadValidBytes =
                mStream.Read(mReadBufferEncrypted,
                             startPosition,
                             mReadBufferEncrypted.Length);
              read += mReadValidBytes;
              if (mReadValidBytes == 0) {
                Logger.ErrorMsg(Logger.Tags.FGSS_EX,
                                "Socket read error");
                throw new Exception("Socket read error");
              }
              if (length == read) {
                // The chunk is appended at the end, then the position is put back. cryptoRead,
                // made when the packet began, then reads from the first encrypted byte.
                position = memCrypto.Position;
                memCrypto.Position = memCrypto.Length;
                memCrypto.Write(mReadBufferEncrypted, 0, mReadValidBytes);
                memCrypto.Position = position;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                paczka = Paczka.nowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length < read) {
                // Only the part of this chunk up to the packet end is appended. E.g. length 1500,
                // with 1000 bytes before a 700-byte chunk, gives read 1700 and toWrite 500,
                // leaving ile 200 at start 500.
                int toWrite = (int)(length - (read - mReadValidBytes));
                position = memCrypto.Position;
                memCrypto.Position = memCrypto.Length;
                memCrypto.Write(mReadBufferEncrypted, 0, toWrite);
                memCrypto.Position = position;
                mReadValidDecryptedBytes =
                  cryptoRead.Read(mReadBuffer, 0, mReadBuffer.Length);
                cryptoRead.Close();
                memCrypto = new MemoryStream(2 * memorySize);
                start = toWrite;
                ile = mReadValidBytes - toWrite;
                paczka = Paczka.czesciowaPaczka;
                if (mReadValidDecryptedBytes > 0) {
                  mReadIndex = 1;
                  return mReadBuffer[0];
                }
              } else if (length > read) {
                position = memCrypto.Position;
                memCrypto.Position = memCrypto.Length;
                memCrypto.Write(mReadBufferEncrypted, 0, mReadValidBytes);
                memCrypto.Position = position;
                paczka = Paczka.duzaPaczka;
              }
              break;
          }
        }
      }

      // Nie szyfrujemy dane
      mReadValidDecryptedBytes =
        mStream.Read(mReadBuffer, 0, mReadBuffer.Length);
      // A zero-byte read means the peer closed the connection, so it is logged and thrown.
      // Otherwise the first byte is returned and the rest served from the buffer.
      if (mReadValidDecryptedBytes == 0) {
        Logger.ErrorMsg(Logger.Tags.FGSS_EX,
                        "Socket read error");
        throw new Exception("Socket read error");
      }
      mReadIndex = 1;
      return mReadBuffer[0];
    }

    /// <summary>
    ///  Zapis danych do strumienia
    /// </summary>
    public void nextPut(byte b) {
      // Bufor nie jest pełny
      if (mWriteIndex < memorySize) {
        mWriteBuffer[mWriteIndex] = b;
        ++mWriteIndex;
      } else {
        // Szyfrujemy dane
        if (allowEncryptDecrypt) {
          // Same packet layout as flush: 4 placeholder bytes, then ciphertext, then the real
          // length written over the placeholders.
          for (int i = 0; i < memoryOffset; ++i) {
            memCrypto.WriteByte(0);
          }
          cryptoWrite =
            new CryptoStream(memCrypto,
                             aes.getEncryptorTransform(),
                             CryptoStreamMode.Write);
          cryptoWrite.Write(mWriteBuffer, 0, mWriteIndex);
          cryptoWrite.FlushFinalBlock();
          length = memCrypto.Length;
          position = memCrypto.Position;
          memCrypto.Position = 0;
          for (int i = 0; i < memoryOffset; ++i) {
            memCrypto.WriteByte((byte)(length >> i * 8));
          }
          memCrypto.Position = position;
          mStream.Write(memCrypto.ToArray(), 0, (int)memCrypto.Length);
          mStream.Flush();
          cryptoWrite.Close();
          memCrypto = new MemoryStream(2 * memorySize);
        }
        // Nie szyfrujemy danych
        else {
          mStream.Write(mWriteBuffer, 0, mWriteIndex);
        }
        // A full buffer leaves only when one more byte arrives; that byte starts the next buffer.
        mWriteIndex = 1;
        mWriteBuffer[0] = b;
      }
    }

    /// <summary>
    /// Sends whatever is buffered, even if empty, and resets the buffer. With encryption, 4 zero
    /// bytes reserve the header and the buffer is encrypted into memCrypto. The total length,
    /// header included, is then written over them little-endian: 1012 becomes F4 03 00 00.
    /// </summary>
    public void flush() {
      // Szyfrujemy dane
      if (allowEncryptDecrypt) {
        for (int i = 0; i < memoryOffset; ++i) {
          memCrypto.WriteByte(0);
        }
        cryptoWrite =
          new CryptoStream(memCrypto,
                           aes.getEncryptorTransform(),
                           CryptoStreamMode.Write);
        cryptoWrite.Write(mWriteBuffer, 0, mWriteIndex);
        cryptoWrite.FlushFinalBlock();
        length = memCrypto.Length;
        position = memCrypto.Position;
        memCrypto.Position = 0;
        for (int i = 0; i < memoryOffset; ++i) {
          memCrypto.WriteByte((byte)(length >> i * 8));
        }
        memCrypto.Position = position;
        mStream.Write(memCrypto.ToArray(), 0, (int)memCrypto.Length);
        mStream.Flush();
        cryptoWrite.Close();
        memCrypto = new MemoryStream(2 * memorySize); // przygotuj do zapisu
      }
      // Nie szyfrujemy danych
      else {
        mStream.Write(mWriteBuffer, 0, mWriteIndex);
      }
      mWriteIndex = 0;
    }

    /// <summary>
    /// Keeps the client and takes its network stream, which every read and write uses.
    /// </summary>
    public void setTcpClient(TcpClient client) {
      this.mTcpClient = client;
      mStream = client.GetStream();
    }

    /// <summary>
    ///  Sprawdza długość paczki odczytaną z nagłówka
    /// </summary>
    private void CheckPacketLength() {
      // Accepts lengths above the header size and no larger than mReadBufferEncrypted (2000
      // bytes). Anything else throws, so a packet with no ciphertext, or one too large for one
      // buffer, is rejected.
      if (length <= memoryOffset || length > mReadBufferEncrypted.Length) {
        Logger.ErrorMsg(Logger.Tags.FGSS_EX,
                        "Invalid packet length");
        throw new Exception("Invalid packet length");
      }
    }

    /// <summary>
    /// Releases the cipher, the network stream and any crypto and memory streams still held.
    /// </summary>
    public void Dispose() {
      if (aes != null) {
        aes.Dispose();
      }
      if (mStream != null) {
        mStream.Close();
      }
      if (cryptoRead != null) {
        cryptoRead.Clear();
        cryptoRead.Close();
      }
      if (cryptoWrite != null) {
        cryptoWrite.Clear();
        cryptoWrite.Close();
      }
      if (memCrypto != null) {
        memCrypto.Close();
      }
    }

    /// <summary>
    /// States for next: nowaPaczka reads fresh socket data, and czesciowaPaczka parses a packet
    /// from bytes left after the previous one. duzaPaczka keeps reading until a packet longer than
    /// the data so far is complete.
    /// </summary>
    private enum Paczka {
      nowaPaczka, czesciowaPaczka, duzaPaczka
    }
  }
}
