/*
 * Runs one loopback HTTP listener per process, started on a background thread when Instance is
 * created. Each accepted connection is handed to a Response on its own thread, and HostName blocks
 * callers until the listener has bound or failed.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MivaZa
{
    public class WebProxy
    {
        public static readonly WebProxy Instance = new WebProxy();

        private TcpListener listener;
        private readonly ManualResetEvent started = new ManualResetEvent(false);

        /// <summary>
        /// Waits until the background thread has started the listener, or failed to.
        /// </summary>
        public string HostName
        {
            get
            {
                started.WaitOne();
                // A null listener means the bind failed, and callers get an empty string.
                if (listener == null)
                {
                    return "";
                }
                else
                {
                    return listener.LocalEndpoint.ToString();
                }
            }
        }

        private WebProxy()
        {
            Thread thd = new Thread(new ThreadStart(RunThread));
            thd.IsBackground = true;
            thd.Start();
        }

        private void RunThread()
        {
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Loopback,0);
                listener = new TcpListener(ep);
                listener.Start();
            }
            catch
            {
                return;
            }
            finally
            {
                // Setting the event in finally wakes HostName waiters even when Start throws.
                started.Set();
            }

            // A failed accept is ignored and the loop keeps accepting.
            while (true)
            {
                try
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Response resp = new Response(client);
                    resp.DoWorkAsync();
                }
                catch { }
            }
        }
    }
}
