/*
 * Owns at most one NetworkTcpConnection at a time and guards every access to it with a single
 * lock. Connecting and asynchronous disconnecting run the connection's Connect or Close on new
 * threads, and the same config and listener are handed to each new connection.
 */
using System.Threading;

namespace org.garvavia.network
{
    public class NetworkClient
    {
        private NetworkConnection connection;
        private NetworkConfig config;
        private ConnectionListener listener;
        private object currentConnectionLock = new object();

        public NetworkClient(NetworkConfig _config, ConnectionListener _listener)
        {
            this.config = _config;
            this.listener = _listener;
        }

        /// <summary>
        /// Returns early while a connection is Connected or Connecting, unless force is set.
        /// Otherwise any existing connection is closed on its own thread before a new one is
        /// created and started.
        /// </summary>
        public void ConnectAsync(bool force = false)
        {
            lock (currentConnectionLock)
            {
                if (!force && connection != null)
                {
                    if (connection.GetNetworkState() == NetworkState.Connected
                        || connection.GetNetworkState() == NetworkState.Connecting)
                    {
                        return;
                    }
                }
                if (connection != null)
                {
                    // The delegate binds to the current connection object, so clearing the field
                    // next does not change which connection the thread closes.
                    Thread thread = new Thread(new ThreadStart(connection.Close));
                    connection = null;
                    thread.Start();
                }

                connection = new NetworkTcpConnection(config, listener);
                Thread t = new Thread(new ThreadStart(connection.Connect));
                t.Start();
            }
        }

        public void DisconnectAsync()
        {
            lock (currentConnectionLock)
            {
                if (connection != null)
                {
                    Thread thread = new Thread(new ThreadStart(connection.Close));
                    connection = null;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Unlike DisconnectAsync, this closes on the calling thread while holding the lock, so
        /// other calls wait until Close returns.
        /// </summary>
        public void Close()
        {
            lock (currentConnectionLock)
            {
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }
        }

        /// <summary>
        /// With no connection, the payload is dropped silently.
        /// </summary>
        public void SendAsync(byte[] payload)
        {
            lock (currentConnectionLock)
            {
                if (connection != null)
                {
                    connection.Send(payload);
                }
            }
        }

        public NetworkState GetNetworkState()
        {
            lock (currentConnectionLock)
            {
                if (connection != null)
                {
                    return connection.GetNetworkState();
                }
                else
                {
                    return NetworkState.NotConnected;
                }
            }
        }

        public bool IsConnected()
        {
            return GetNetworkState() == NetworkState.Connected;
        }

        private static void CloseCurrentConnection(NetworkConnection connection)
        {
            connection.Close();
        }
    }
}
