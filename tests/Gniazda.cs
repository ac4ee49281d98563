using System.Net;
using System.Net.Sockets;

namespace tests
{
    /// <summary>
    /// Para połączonych gniazd TCP na pętli zwrotnej.
    /// </summary>
    static class Gniazda
    {
        public static TcpClient[] Para()
        {
            // Port 0 lets the system pick a free port.
            TcpListener nasluch = new TcpListener(IPAddress.Loopback, 0);
            nasluch.Start();
            TcpClient klient = new TcpClient();
            klient.Connect((IPEndPoint)nasluch.LocalEndpoint);
            TcpClient serwer = nasluch.AcceptTcpClient();
            nasluch.Stop();
            // Small writes are sent at once instead of being batched.
            klient.NoDelay = serwer.NoDelay = true;
            return new[] { klient, serwer };
        }
    }
}
