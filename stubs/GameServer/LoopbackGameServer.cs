// Stands in for the game server and the battle server, which are not rebuilt here: a plain
// loopback server that lets the network code run, with the game's own messages. TCP: frames of a
// 4-byte big-endian length and a gateway envelope (ReqGatewayMessage/RespGatewayMessage around an
// RpcRequest/RpcResponse), answered by the game service (GameService) or, for the battle service,
// as a battle request. UDP: each datagram (an RpcRequest around a BattleRpcRequest) gets a
// BattleRpcResponse of status OK for its request. It binds 127.0.0.1 only, on the ports given
// (0 picks a free one, read back from TcpPort/UdpPort); it knows the game's bundled config
// (Resources' v-config). Its players live as long as its game service: a server started with the
// game service of one that stopped knows the players and tickets of that one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using gateway.proto;
using protobuf;
using sharedlibs.rpc;
using snake.gameconfig;
using snake.proto;
using UnityEngine;

namespace GameServer
{
    public class LoopbackGameServer : IDisposable
    {
        private const string BattleServiceName = "battleservice";

        private TcpListener tcpListener;
        private UdpClient udpClient;
        public readonly GameService gameService;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly object stateLock = new object();
        private volatile bool stopped;

        public int TcpPort { get; private set; }
        public int UdpPort { get; private set; }

        public LoopbackGameServer(int tcpPort = 0, int udpPort = 0, GameService gameService = null)
        {
            if (gameService == null)
            {
                new SnakePolyRegistry();
                TextAsset configAsset = Resources.Load<TextAsset>(Path.GetFileNameWithoutExtension(GameConfigConstants.ConfigBaseFileName));
                gameService = new GameService(MessageReader.MergeFrom(new GameConfig(), configAsset.bytes));
            }
            this.gameService = gameService;
            tcpListener = new TcpListener(IPAddress.Loopback, tcpPort);
            tcpListener.Start();
            TcpPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
            udpClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, udpPort));
            UdpPort = ((IPEndPoint)udpClient.Client.LocalEndPoint).Port;
            StartThread(AcceptLoop);
            StartThread(UdpLoop);
        }

        public void Dispose()
        {
            stopped = true;
            tcpListener.Stop();
            udpClient.Close();
            lock (stateLock)
            {
                foreach (TcpClient client in clients)
                {
                    client.Close();
                }
                clients.Clear();
            }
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
                    // a connection taken as the server stops is closed with the others
                    if (stopped)
                    {
                        client.Close();
                        return;
                    }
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
        /// ReqGatewayMessage {header (service), rpcPayload = RpcRequest} -> RespGatewayMessage {header (status OK),
        /// rpcPayload = RpcResponse}: the battle service's requests (TCP battles) as over UDP, the others to the game
        /// service.
        /// </summary>
        private byte[] AnswerGatewayMessage(byte[] frame)
        {
            ReqGatewayMessage gatewayRequest = MessageReader.MergeFrom(new ReqGatewayMessage(), frame);
            RpcRequest request = MessageReader.MergeFrom(new RpcRequest(), gatewayRequest.rpcPayload);
            RespGatewayMessage gatewayResponse = new RespGatewayMessage();
            gatewayResponse.header = new GatewayResponseHeader();
            gatewayResponse.rpcPayload = MessageWriter.ToBytes(gatewayRequest.header.service == BattleServiceName
                ? AnswerBattleRequest(request) : gameService.Answer(request));
            return MessageWriter.ToBytes(gatewayResponse);
        }

        /// <summary>
        /// RpcRequest {id, requestType, BattleRpcRequest {reqType, timestamp}} -> RpcResponse {id, requestType,
        /// BattleRpcResponse {requestTime, reqType, status OK, serverTime}}. A battle has one player here (its device
        /// adds the bots), so there is nobody's move to relay, and the player's end of the battle ends it.
        /// </summary>
        private static RpcResponse AnswerBattleRequest(RpcRequest request)
        {
            BattleRpcRequest battleRequest = MessageReader.MergeFrom(new BattleRpcRequest(), request.requestBody);
            BattleRpcResponse battleResponse = new BattleRpcResponse();
            battleResponse.requestTime = battleRequest.timestamp;
            battleResponse.reqType = battleRequest.reqType;
            battleResponse.serverTime = NowMs();
            if (battleRequest.reqType == BattleRequestType.EndBattle)
            {
                RespEndBattle end = new RespEndBattle();
                end.ended = true;
                battleResponse.respPayload = MessageWriter.ToBytes(end);
            }
            RpcResponse response = new RpcResponse();
            response.id = request.id;
            response.requestType = request.requestType;
            response.responseBody = MessageWriter.ToBytes(battleResponse);
            return response;
        }

        private void UdpLoop()
        {
            while (!stopped)
            {
                try
                {
                    IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    byte[] datagram = udpClient.Receive(ref sender);
                    byte[] reply = MessageWriter.ToBytes(AnswerBattleRequest(MessageReader.MergeFrom(new RpcRequest(), datagram)));
                    udpClient.Send(reply, reply.Length, sender);
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (Exception)
                {
                    // a datagram it cannot read, or a reply the socket refuses, is dropped
                }
            }
        }

        private static long NowMs()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
