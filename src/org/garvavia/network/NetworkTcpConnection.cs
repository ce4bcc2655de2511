/*
 * Opens a TCP connection to a configured host, optionally wraps it in TLS, then frames outgoing
 * payloads and passes incoming ones to a listener. Connect starts an asynchronous connect and
 * waits up to the configured time-out. The callback OnEndConnecting runs at the same time as that
 * wait, and both move the shared state under connectionLock, so each side sees what the other has
 * already done. Once the stream is ready, a dedicated thread runs the decoder, which reports
 * payloads and read errors back through OnPayLoadReceived and OnReceiveEndWithError. Sends are
 * chained on one task so writes reach the stream one after another.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace org.garvavia.network
{
	public class NetworkTcpConnection : StreamReadListener, NetworkConnection
	{
		private readonly object connectionLock = new object ();

		private NetworkState state;
		private NetworkConfig config;
		private ConnectionListener listener;
		private TcpClient tcpClient;
		private Stream stream;
		private NetworkDecoder decoder;
		private NetworkEncoder encoder;
		private readonly object writingLock = new object ();
		private Task writing = Task.FromResult (0);

		public NetworkTcpConnection (NetworkConfig _config, ConnectionListener _listener)
		{
			// The socket is IPv6 only when DNS returns no IPv4 address, an empty address list
			// included; a lookup failure falls back to IPv4.
			Boolean isIpv6 = true;
			try
			{
				IPHostEntry result = Dns.GetHostEntry(_config.host);
				foreach (IPAddress ipAddress in result.AddressList)
				{
					if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
					{
						isIpv6 = false;
						break;
					}
				}
			}
			catch (Exception e)
			{
				common.FPLogger.Error(1, "failed to decide ipv4 or ipv6 by host " + _config.host + "." + e.StackTrace);
				isIpv6 = false;
			}

			if (isIpv6) {
				this.tcpClient = new TcpClient (AddressFamily.InterNetworkV6);
			} else {
				this.tcpClient = new TcpClient ();
			}

			this.tcpClient.NoDelay = _config.tcpNoDelay;
			// The config holds seconds and the socket wants milliseconds, so 5 becomes 5000.
			this.tcpClient.SendTimeout = _config.tcpSendTimeoutSeconds * 1000;
			this.config = _config;
			this.listener = _listener;
			// The decoder is built later, in OnStreamReady, because it needs the stream that
			// exists only after connecting.
			this.encoder = new NetworkEncoder (config.frameLengthSize);
		}

		public NetworkState GetNetworkState ()
		{
			return state;
		}

		/// <summary>
		/// The listener hears OnDisconnected on every call, even when the connection was already
		/// closed; errors from closing the socket are swallowed.
		/// </summary>
		public void Close ()
		{
			lock (connectionLock) {
				state = NetworkState.Closed;
			}

			try {
				if (this.tcpClient != null) {
					tcpClient.Close();
				}
			} catch (Exception) {
			}

			if (listener != null) {
				listener.OnDisconnected ();
			}
		}

		public void Connect()
		{
			Boolean isValidState = true;
			IAsyncResult result = null;
			// The connect starts under the lock, so a Close either comes first and stops it or
			// comes after and fails it.
			lock (connectionLock) {
				// Any state other than NotConnected reports InvalidConnectionState and returns
				// without touching the socket.
				if (state != NetworkState.NotConnected) {
					isValidState = false;
				} else {
					state = NetworkState.Connecting;
					result = tcpClient.BeginConnect (config.host, config.port, new AsyncCallback(EndConnecting), this);
				}
			}

			if (isValidState == false) {
				if (listener != null) {
					listener.OnConnectingFailure (ConnectingFailure.InvalidConnectionState);
				}
				return;
			}

			DateTime connectStart = DateTime.UtcNow;
			// WaitOne turns true once the attempt ends, whether it succeeded or failed, so
			// Connected is checked as well.
			Boolean connectRespondReceived = result.AsyncWaitHandle.WaitOne (TimeSpan.FromSeconds(config.tcpConnectingTimeoutSeconds), false); 

			if (connectRespondReceived == false || tcpClient.Connected == false) {
				// A refused connect fails at once; the attempt still takes its time-out, so a server that is
				// away is tried again every tcpConnectingTimeoutSeconds, not as fast as connects fail.
				TimeSpan timeLeft = TimeSpan.FromSeconds(config.tcpConnectingTimeoutSeconds) - (DateTime.UtcNow - connectStart);
				if (timeLeft > TimeSpan.Zero) {
					Thread.Sleep (timeLeft);
				}
				try {
					if (this.tcpClient != null) {
						tcpClient.Close();
					}
				} catch (Exception) {
				}
				lock (connectionLock) {
					state = NetworkState.Closed;
				}
				if (listener != null) {
					listener.OnConnectingFailure (ConnectingFailure.TimeOut);
				}
			} else {
				lock (connectionLock) {
					if (state != NetworkState.Connected) {
						//connecting success not yet done because connecting result has not been retrieved by "EndConnect" on AsyncCallback
						state = NetworkState.ConnectingResponded;
					} else {						
						//connecting success done because connecting result has been retrieved by "EndConnect" on AsyncCallback
					}
				}
			}
		}

		public void Send (byte[] payload)
		{
			// A dropped socket makes Send report a disconnect instead of throwing.
			if (tcpClient.Connected == false) {
				if (listener != null) {
					listener.OnDisconnected ();
				}
				return;
			}

			try {
				byte[] encodedBuffer = encoder.Encode(payload);

				// One write at a time, in order: a secure stream refuses a write while another is on its way.
				lock (writingLock) {
					// Each write runs after the previous task ends, whatever that task's result
					// was; a failed write goes to OnSendError, which closes the connection.
					writing = writing.ContinueWith ((Task previous) => {
						try {
							stream.Write (encodedBuffer, 0, encodedBuffer.Length);
						} catch (Exception e) {
							OnSendError (payload, e);
						}
					});
				}
			} catch (Exception e) {
				OnSendError (payload, e);
			}
		}

		/// <summary>
		/// The connection is closed only when a listener is set.
		/// </summary>
		private void OnSendError(byte[] payload, Exception e)
		{
			if (listener != null) {
				listener.OnSendError(payload, e);
				Close ();
			}
		}

		private void OnStreamReady()
		{
			// The listener hears OnConnected before the decoder exists, so no OnReceived can come
			// before it.
			if (listener != null) {
				listener.OnConnected ();
			}
			decoder = new NetworkDecoder (stream, this, config.frameLengthSize);
			Thread thread = new Thread (() => {
				decoder.ReadMessageContinuously();
			});
			thread.Start ();
		}

		private void OnEndConnecting(IAsyncResult ar)
		{
			TcpClient client = tcpClient;

			try {
				client.EndConnect (ar);
			} catch (Exception) {
			}

			lock (connectionLock) {
				//connecting failed
				if (client.Connected == false) {
					// A failed connect only closes the socket here; Connect's wait sets Closed and
					// tells the listener.
					client.Close();
					return;
				}

				if (state != NetworkState.ConnectingResponded) {
					// If Connect already timed out and set Closed, or Close ran, the late success
					// is undone through Close, which also tells the listener of a disconnect.
					if (state != NetworkState.Connecting) {
						Close();
						return;
					}
					//connection success is not notified
					state = NetworkState.Connected;
				} else {
					//connection success droped already
					state = NetworkState.Connected;
				}
			}

			try {
				if (config.useSsl) {
					InitSSLStream ();
				} else {
					InitNonSSLStream ();
				}
			} catch (Exception) {
				// A failure while setting up the stream reports Error to the listener and leaves
				// the state as it is.
				if (listener != null) {
					listener.OnConnectingFailure(ConnectingFailure.Error);
				}
			}
		}

		private void InitNonSSLStream()
		{
			stream = tcpClient.GetStream ();
			OnStreamReady ();
		}

		private void InitSSLStream()
		{
			SslStream secureStream = new SslStream (tcpClient.GetStream (), 
				false, new RemoteCertificateValidationCallback (ValidateServerCertificate), null);
			stream = secureStream;
			secureStream.BeginAuthenticateAsClient (
				config.host, null, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false, (streamResult) => {
					try {
						secureStream.EndAuthenticateAsClient (streamResult);
						if (streamResult.IsCompleted) {
							OnStreamReady ();
						} else {
							if (listener != null) {
								listener.OnConnectingFailure(ConnectingFailure.SSLFailed);
							}
						}
					} catch (Exception) {
						if (listener != null) {
							listener.OnConnectingFailure(ConnectingFailure.SSLFailed);
						}
					}

				}, null);
		}

		/// callback function for TcpClient.BeginConnect
		private static void EndConnecting(IAsyncResult ar)
		{
			// AsyncState is the connection that Connect passed as this to BeginConnect.
			NetworkTcpConnection conn = (NetworkTcpConnection)ar.AsyncState;
			conn.OnEndConnecting(ar);
		}

		/// callback function for AuthenticateAsClient
		private static Boolean ValidateServerCertificate(
			object sender,
			X509Certificate certificate,
			X509Chain chain,
			SslPolicyErrors sslPolicyErrors)
		{
			// Any name mismatch, chain error or missing certificate rejects the server.
			return sslPolicyErrors == SslPolicyErrors.None;
		}

		public void OnPayLoadReceived(byte[] payload)
		{
			if (listener != null) {
				listener.OnReceived (payload);
			}
		}

		public void OnReceiveEndWithError(Exception e)
		{
			// The listener gets OnReceiveError first and then OnDisconnected from Close.
			if (listener != null) {
				listener.OnReceiveError (e);
			}

			Close ();
		}
	}
}
