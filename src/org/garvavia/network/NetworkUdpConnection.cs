/*
 * Sends and receives raw UDP datagrams through a connected socket and reports them to a
 * ConnectionListener, with no framing. The constructor resolves the host and picks the socket
 * family and endpoint. Connect fixes the remote address, sets Connected and starts a background
 * thread that receives while the state stays Connected. Close sets Closed and closes the socket,
 * which makes a blocked Receive throw; the loop then exits without reporting an error.
 * lastReceiveTime records the time of the latest datagram.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace org.garvavia.network
{
	public class NetworkUdpConnection : StreamReadListener, NetworkConnection
	{
		public DateTime lastReceiveTime {
			get;
			private set;
		}

		private readonly object connectionLock = new object ();

		private NetworkState state;
		private NetworkConfig config;
		private ConnectionListener listener;
		private Thread run;
		private Socket sock;
		private IPEndPoint endPoint;

		public NetworkUdpConnection(NetworkConfig _config, ConnectionListener _listener)
		{
			this.config = _config;
			this.listener = _listener;

			Boolean isIpv6 = true;
			IPAddress address = null;
			try
			{
				IPHostEntry result = Dns.GetHostEntry(_config.host);
				foreach (IPAddress ipAddress in result.AddressList)
				{
					// address ends as the first IPv4 address, or as the last address if none is
					// IPv4; for example, [IPv6 A, IPv6 B] gives B with an IPv6 socket.
					address = ipAddress;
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

			if (address != null) {
				endPoint = new IPEndPoint (address, _config.port);
			} else {
				// With no resolved address, Connect passes the host name to an IPv4 socket.
				isIpv6 = false;
			}

			if (isIpv6) {
				sock = new Socket (AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.Udp );
			} else {
				sock = new Socket (AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );
			}
		}

		public NetworkState GetNetworkState ()
		{
			return state;
		}

		public void Close ()
		{
			lock (connectionLock) {
				state = NetworkState.Closed;
			}

			if (sock != null) {
				sock.Close ();
				sock = null;
			}

			if (listener != null) {
				listener.OnDisconnected ();
			}
		}

		public void Connect()
		{
			if (endPoint != null) {
				sock.Connect (endPoint.Address, config.port);
			} else {
				sock.Connect (config.host, config.port);
			}
			// Must be set before the thread starts, since ReceiveLoop exits at once unless the
			// state is Connected.
			state = NetworkState.Connected;

			run = new Thread(ReceiveLoop);
			run.Name = "udp receive thread";
			run.IsBackground = true;
			run.Start ();
		}

		public void Send (byte[] payload)
		{
			// Payloads over maxUdpDatagramSize are dropped without any error to the listener.
			if (payload.Length > config.maxUdpDatagramSize) {
				return;
			}

			if (sock == null) {
				return;
			}

			try {
				int sent = sock.Send (payload, 0, payload.Length, SocketFlags.None);
				// A short send is reported as an error with both byte counts.
				if (sent != payload.Length) {
					this.OnSendError (payload, new Exception ("expect to send " + payload.Length + " bytes but actually sent " + sent));
				}
			} catch ( Exception e ) {
				this.OnSendError (payload,  e);
			}
		}

		private void OnSendError(byte[] payload, Exception e)
		{
			if (listener != null) {
				listener.OnSendError(payload, e);
			}
		}

		private void ReceiveLoop()
		{
			// One buffer is reused for every receive, and each datagram is copied into a new array
			// of its exact length before dispatch.
			byte[] buff = new byte[config.inBufferSize];

			while (state == NetworkState.Connected) {
				try {
					int received = sock.Receive(buff);
					lastReceiveTime = DateTime.UtcNow;
					byte[] payLoad = new byte[received];
					Buffer.BlockCopy (buff, 0, payLoad, 0, received);
					this.OnPayLoadReceived (payLoad);
				} catch ( Exception e ) {
					// Errors are reported only while Connected and, unlike the TCP connection, do
					// not close the socket, so the loop keeps receiving.
					if (state == NetworkState.Connected) {
						OnReceiveEndWithError (e);
					}
				}
			}
		}

		public void OnPayLoadReceived(byte[] payload)
		{
			if (listener != null) {
				listener.OnReceived (payload);
			}
		}

		public void OnReceiveEndWithError(Exception e)
		{
			if (listener != null) {
				listener.OnReceiveError (e);
			}
		}
	}
}
