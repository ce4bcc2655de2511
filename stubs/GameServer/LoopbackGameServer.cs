// Stands in for the game server and the battle server, which are not rebuilt here: a plain
// loopback server that lets the network code run. TCP: frames of a 4-byte big-endian length and
// a gateway envelope (RespGatewayMessage around an RpcResponse); Login (200) gets a fresh ticket,
// Sync (3) the logged-in player with an empty battle, any other request an empty reply of the
// same id and type. UDP: each datagram (an RpcRequest around a BattleRpcRequest) gets a
// BattleRpcResponse of status OK for its request type. It binds 127.0.0.1 only, on the ports
// given (0 picks a free one, read back from TcpPort/UdpPort).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class LoopbackGameServer : IDisposable
    {
        public const int LoginRequestType = 200;
        public const int SyncRequestType = 3;

        private TcpListener tcpListener;
        private UdpClient udpClient;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly Dictionary<string, string> playerIdsByTicket = new Dictionary<string, string>();
        private readonly object stateLock = new object();
        private volatile bool stopped;

        public int TcpPort { get; private set; }
        public int UdpPort { get; private set; }

        public LoopbackGameServer(int tcpPort = 0, int udpPort = 0)
        {
            tcpListener = new TcpListener(IPAddress.Loopback, tcpPort);
            tcpListener.Start();
            TcpPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            UdpPort = ((IPEndPoint)udpClient.Client.LocalEndPoint).Port;
            StartThread(AcceptLoop);
            StartThread(UdpLoop);
        }

        /// <summary>
        /// Closes every client connection from the server's side; the listener keeps accepting.
        /// </summary>
        public void DropConnections()
        {
            // A connection the client already sees may still wait in the listener's queue.
            while (!stopped && tcpListener.Pending())
            {
                Thread.Sleep(1);
            }
            lock (stateLock)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
        }

        public void Dispose()
        {
            stopped = true;
            tcpListener.Stop();
            udpClient.Close();
            DropConnections();
        }

        private static void StartThread(ThreadStart loop)
        {
            Thread thread = new Thread(loop);
            thread.IsBackground = true;
            thread.Start();
        }

        private void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try
                {
                    client = tcpListener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (stateLock)
                {
                    clients.Add(client);
                }
                StartThread(() => ServeClient(client));
            }
        }

        private void ServeClient(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] lengthBytes = new byte[4];
                while (!stopped && ReadFully(stream, lengthBytes))
                {
                    int length = (lengthBytes[0] << 24) | (lengthBytes[1] << 16) | (lengthBytes[2] << 8) | lengthBytes[3];
                    byte[] frame = new byte[length];
                    if (!ReadFully(stream, frame))
                    {
                        break;
                    }
                    byte[] reply = AnswerGatewayMessage(frame);
                    byte[] framed = new byte[4 + reply.Length];
                    framed[0] = (byte)(reply.Length >> 24);
                    framed[1] = (byte)(reply.Length >> 16);
                    framed[2] = (byte)(reply.Length >> 8);
                    framed[3] = (byte)reply.Length;
                    Buffer.BlockCopy(reply, 0, framed, 4, reply.Length);
                    stream.Write(framed, 0, framed.Length);
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        /// <summary>
        /// ReqGatewayMessage: 4 rpcPayload = RpcRequest {1 id, 7 ticket, 8 requestType, 9 body}.
        /// </summary>
        private byte[] AnswerGatewayMessage(byte[] frame)
        {
            Wire.Message gatewayMessage = Wire.Parse(frame);
            Wire.Message request = Wire.Parse(gatewayMessage.Bytes(4));
            long id = request.Varint(1);
            int requestType = (int)request.Varint(8);
            byte[] body;
            if (requestType == LoginRequestType)
            {
                body = Login(Wire.Parse(request.Bytes(9)));
            }
            else if (requestType == SyncRequestType)
            {
                body = Sync(request.String(7));
            }
            else
            {
                body = new byte[0];
            }

            Wire.Writer response = new Wire.Writer();
            response.Varint(1, (ulong)id);
            response.Varint(3, (ulong)NowMs());
            response.Varint(8, (ulong)requestType);
            response.Bytes(9, body);

            Wire.Writer gatewayResponse = new Wire.Writer();
            gatewayResponse.Varint(1, 11);
            gatewayResponse.Bytes(2, new byte[0]);
            gatewayResponse.Bytes(4, response.ToArray());
            return gatewayResponse.ToArray();
        }

        /// <summary>
        /// ReqLogin {2 guestUUID, 6 username} -> RespLogin {1 ticket, 2 guestUUID}. A login without
        /// a name or guest id is a new guest.
        /// </summary>
        private byte[] Login(Wire.Message login)
        {
            string guestUUID = login.String(2);
            string username = login.String(6);
            string ticket = Guid.NewGuid().ToString();
            lock (stateLock)
            {
                if (username == null && guestUUID == null)
                {
                    guestUUID = Guid.NewGuid().ToString();
                }
                playerIdsByTicket[ticket] = username ?? guestUUID;
            }
            Wire.Writer resp = new Wire.Writer();
            resp.String(1, ticket);
            resp.String(2, guestUUID);
            return resp.ToArray();
        }

        /// <summary>
        /// RespSync {1 player = PlayerTO {3 battle (empty), 4 playerId}}; without a known ticket the
        /// player is left out.
        /// </summary>
        private byte[] Sync(string ticket)
        {
            string playerId = null;
            lock (stateLock)
            {
                if (ticket != null)
                {
                    playerIdsByTicket.TryGetValue(ticket, out playerId);
                }
            }
            Wire.Writer resp = new Wire.Writer();
            if (playerId != null)
            {
                Wire.Writer player = new Wire.Writer();
                player.Bytes(3, new byte[0]);
                player.String(4, playerId);
                resp.Bytes(1, player.ToArray());
            }
            return resp.ToArray();
        }

        /// <summary>
        /// RpcRequest {1 id, 8 requestType, 9 BattleRpcRequest {3 reqType}} -> RpcResponse {1 id,
        /// 8 requestType, 9 BattleRpcResponse {3 reqType, 6 status OK (0, left out), 9 serverTime}}.
        /// </summary>
        private void UdpLoop()
        {
            while (!stopped)
            {
                try
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] datagram = udpClient.Receive(ref sender);
                    Wire.Message request = Wire.Parse(datagram);
                    Wire.Message battleRequest = Wire.Parse(request.Bytes(9));

                    Wire.Writer battleResponse = new Wire.Writer();
                    battleResponse.Varint(3, (ulong)battleRequest.Varint(3));
                    battleResponse.Varint(9, (ulong)NowMs());

                    Wire.Writer response = new Wire.Writer();
                    response.Varint(1, (ulong)request.Varint(1));
                    response.Varint(8, (ulong)request.Varint(8));
                    response.Bytes(9, battleResponse.ToArray());
                    byte[] reply = response.ToArray();
                    udpClient.Send(reply, reply.Length, sender);
                }
                catch (SocketException)
                {
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
            }
        }

        private static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
