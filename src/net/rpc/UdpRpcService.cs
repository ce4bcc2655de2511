/*
 * Queues RPC commands, resends every pending one over a UDP connection on a fixed interval until a
 * reply with its id arrives, and hands replies and server pushes to the code that calls Update.
 * SendRpcRequest only registers a command. FlushRequests, run from Update, does all the sending
 * and counts timeouts toward a continuous-loss limit; when that limit is passed it fires
 * OnLoseConnectionEvent and stops the service. OnReceived parses each datagram, matches it to a
 * pending command under both locks, and appends it to a response list. Update swaps that list out
 * and dispatches each entry through ProcessNetworkResponse, and Destroy closes the connection.
 */
using common;
using org.garvavia.network;
using sharedlibs.rpc;
using System;
using System.Collections.Generic;
namespace net.rpc
{
    public class UdpRpcService : ConnectionListener
    {
        public delegate void OnServerPush(RpcResponse rpcResponse);
        public delegate void OnLoseConnection();
        /// <summary>
        /// Receives, during Update, every reply whose serverPush flag is set.
        /// </summary>
        public UdpRpcService.OnServerPush OnServerPushEvent;
        /// <summary>
        /// Raised from FlushRequests when timeouts have gone on past udpContinousLoseTimeMs; the
        /// service stops right after.
        /// </summary>
        public UdpRpcService.OnLoseConnection OnLoseConnectionEvent;
        private NetworkUdpConnection network;
        private RpcServiceConfig rpcServiceConfig;
        private DateTime lastFlushTime;
        /// <summary>
        /// Pending commands keyed by request id. An entry stays until a reply with that id arrives,
        /// it times out, or Clear runs, and it is resent on every flush in the meantime.
        /// </summary>
        private Dictionary<int, WaitingCommand> waitingCommands = new Dictionary<int, WaitingCommand>();
        /// <summary>
        /// OnReceived takes respQueueLock first and this lock inside it; new code that needs both
        /// must keep that order.
        /// </summary>
        private object waitingCommandsLock = new object();
        /// <summary>
        /// Next id to hand out. It starts at 1, and after id 2147483646 is handed out it resets to
        /// 0.
        /// </summary>
        private int reqSeqId = 1;
        private bool stopped;
        /// <summary>
        /// Unix-ms time of the first timeout seen since the last datagram arrived; -1 means none,
        /// and OnReceived resets it to -1.
        /// </summary>
        private long lastCmdLostTime = -1L;
        private object respQueueLock = new object();
        /// <summary>
        /// Parsed replies waiting for Update; OnReceived fills it and Update replaces it whole
        /// under respQueueLock.
        /// </summary>
        private List<NetworkResponse> responses = new List<NetworkResponse>();
        public UdpRpcService(RpcServiceConfig rpcServiceConfig, NetworkConfig config)
        {
            this.rpcServiceConfig = rpcServiceConfig;
            this.network = new NetworkUdpConnection(config, this);
            this.network.Connect();
            // Backdated by one interval so the first Update does not wait a full interval before
            // flushing.
            this.lastFlushTime = DateTime.UtcNow.AddMilliseconds(-(double)rpcServiceConfig.udpRequestIntervalMS);
        }
        public bool SendRpcRequest(IRpcCommand rpcReq)
        {
            RpcRequest rpcRequest = rpcReq.GetRpcRequest();
            rpcRequest.id = this.reqSeqId;
            this.reqSeqId++;
            object obj = this.waitingCommandsLock;
            lock (obj)
            {
                this.waitingCommands[rpcRequest.id] = new WaitingCommand(rpcRequest.id, DateUtils.DateTimeToUnixMs(DateTime.UtcNow), rpcReq);
            }
            if (this.reqSeqId == 2147483647)
            {
                this.reqSeqId = 0;
            }
            return true;
        }
        public void SendSingletonRpc(IRpc rpc)
        {
            rpc.PrepareRpcRequest();
            RpcRequest rpcRequest = rpc.GetRpcRequest();
            rpcRequest.requestType = rpc.RpcType();
            rpcRequest.authenticationTicket = null;
            this.network.Send(protobuf.MessageWriter.ToBytes(rpcRequest));
        }
        public void Update()
        {
            if (this.stopped)
            {
                return;
            }
            if ((DateTime.UtcNow - this.lastFlushTime).TotalMilliseconds > this.rpcServiceConfig.udpRequestIntervalMS)
            {
                this.FlushRequests();
                this.lastFlushTime = DateTime.UtcNow;
            }
            List<NetworkResponse> list;
            object obj = this.respQueueLock;
            lock (obj)
            {
                list = this.responses;
                this.responses = new List<NetworkResponse>();
            }
            using (List<NetworkResponse>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    NetworkResponse current = enumerator.Current;
                    this.ProcessNetworkResponse(current);
                }
            }
        }
        public void Clear()
        {
            object obj = this.waitingCommandsLock;
            lock (obj)
            {
                this.waitingCommands.Clear();
            }
        }
        public void Start()
        {
            this.stopped = false;
        }
        public void Stop()
        {
            this.stopped = true;
        }
        private void FlushRequests()
        {
            long now = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
            WaitingCommand[] commands = null;
            object obj = this.waitingCommandsLock;
            // The snapshot is taken under the lock so the sending below runs without holding it.
            lock (obj)
            {
                commands = new WaitingCommand[this.waitingCommands.Count];
                int index = 0;
                foreach (KeyValuePair<int, WaitingCommand> current in this.waitingCommands)
                {
                    commands[index] = current.Value;
                    index++;
                }
            }
            List<int> list = new List<int>();
            for (int i = 0; i < commands.Length; i++)
            {
                WaitingCommand waitingCommand = commands[i];
                if (now - waitingCommand.sendingTime > this.rpcServiceConfig.udpTimeoutMS)
                {
                    if (this.lastCmdLostTime < 0L)
                    {
                        this.lastCmdLostTime = now;
                    }
                    if (this.lastCmdLostTime + this.rpcServiceConfig.udpContinousLoseTimeMs < now)
                    {
                        if (this.OnLoseConnectionEvent != null)
                        {
                            this.OnLoseConnectionEvent();
                        }
                        this.Stop();
                        // Commands after this one are not sent; ids gathered before the break are
                        // still removed below.
                        break;
                    }
                    else
                    {
                        list.Add(waitingCommand.reqId);
                    }
                }
                // Each resend rebuilds the request from its command and restores the registered id
                // and the request type.
                waitingCommand.cmd.PrepareRpcRequest();
                RpcRequest rpcRequest = waitingCommand.cmd.GetRpcRequest();
                rpcRequest.id = waitingCommand.reqId;
                rpcRequest.requestType = waitingCommand.cmd.RpcType();
                rpcRequest.authenticationTicket = null;
                this.network.Send(protobuf.MessageWriter.ToBytes(rpcRequest));
            }
            if (list.Count > 0)
            {
                obj = this.waitingCommandsLock;
                lock (obj)
                {
                    foreach (int current2 in list)
                    {
                        // A reply may have removed this id since the snapshot was taken.
                        if (this.waitingCommands.ContainsKey(current2))
                        {
                            this.waitingCommands.Remove(current2);
                        }
                    }
                }
            }
        }
        private void ProcessNetworkResponse(NetworkResponse response)
        {
            RpcResponse rpcResponse = response.rpcResponse;
            if (response.requestCommand != null)
            {
                response.requestCommand.ReceivedResponseBody(rpcResponse);
                return;
            }
            this.OnServerPushEvent(rpcResponse);
        }
        public void Destroy()
        {
            if (this.network != null)
            {
                this.network.Close();
            }
        }
        /// <summary>
        /// Connection events and errors are ignored, so loss is detected only through FlushRequests
        /// timeouts.
        /// </summary>
        public void OnConnectingFailure(ConnectingFailure failure)
        {
        }
        public void OnConnected()
        {
        }
        public void OnDisconnected()
        {
        }
        public void OnSendError(byte[] payload, Exception e)
        {
        }
        public void OnReceived(byte[] payload)
        {
            if (payload == null)
            {
                return;
            }
            RpcResponse rpcResponse = protobuf.MessageReader.MergeFrom<RpcResponse>(new RpcResponse(), payload);
            this.lastCmdLostTime = -1L;
            object obj = this.respQueueLock;
            lock (obj)
            {
                if (rpcResponse.serverPush)
                {
                    NetworkResponse networkResponse = new NetworkResponse(null, rpcResponse);
                    this.responses.Add(networkResponse);
                }
                else
                {
                    lock (this.waitingCommandsLock)
                    {
                        if (this.waitingCommands.ContainsKey(rpcResponse.id))
                        {
                            WaitingCommand waitingCommand = this.waitingCommands[rpcResponse.id];
                            this.waitingCommands.Remove(rpcResponse.id);
                            NetworkResponse networkResponse2 = new NetworkResponse(waitingCommand.cmd, rpcResponse);
                            this.responses.Add(networkResponse2);
                        }
                    }
                }
            }
        }
        public void OnReceiveError(Exception e)
        {
        }
    }
    internal class WaitingCommand
    {
        public long sendingTime;
        public IRpcCommand cmd;
        public int reqId;
        public WaitingCommand(int reqId, long sendingTime, IRpcCommand cmd)
        {
            this.reqId = reqId;
            this.sendingTime = sendingTime;
            this.cmd = cmd;
        }
    }
}
