/*
 * UDP RPC client that keeps every unanswered request in a table keyed by request id and resends
 * the whole table at a fixed interval until a reply arrives. Network callbacks decode incoming
 * RpcResponses under locks and queue them, paired with their waiting command or, for server
 * pushes, with none. Update, called by the owner each frame, flushes requests and drains that
 * queue, so command and push callbacks run on the caller's thread. A request left unanswered past
 * the timeout stops the service and reports a lost connection, and a shorter wait raises a
 * bad-connection warning. Send and receive errors rebuild the connection.
 */
using System;
using System.Collections.Generic;
using org.garvavia.network;
using sharedlibs.rpc;

namespace net.rpc
{
    public class RestrictedUdpRpcService : ConnectionListener
    {
        private NetworkUdpConnection network;
        private RpcServiceConfig rpcServiceConfig;
        private NetworkConfig netConfig;
        /// <summary>
        /// Time of the last flush; Reconnect backdates it by one interval so that the next Update
        /// flushes at once.
        /// </summary>
        private DateTime lastFlushTime;
        /// <summary>
        /// Once set, Update does nothing and Reconnect opens no new connection until Start clears
        /// it.
        /// </summary>
        private bool stopped = false;
        public Action OnLoseConnectionEvent;
        public Action OnBadConnectionWarning;
        /// <summary>
        /// Guards the network field, which Reconnect replaces while flushes or singleton sends may
        /// be using it.
        /// </summary>
        private object currentConnectionLock = new object();
        private Dictionary<int, WaitingCommand> waitingCommands = new Dictionary<int, WaitingCommand>();
        private object waitingCommandsLock = new object();
        /// <summary>
        /// Next request id; it starts at 1 and wraps to 0 on reaching int.MaxValue.
        /// </summary>
        private int reqSeqId = 1;
        private object respQueueLock = new object();
        /// <summary>
        /// Responses decoded by OnReceived, waiting for Update to process them.
        /// </summary>
        private List<NetworkResponse> responses = new List<NetworkResponse>();
        public OnServerPush OnServerPushEvent;

        public RestrictedUdpRpcService(RpcServiceConfig rpcServiceConfig, NetworkConfig config)
        {
            this.rpcServiceConfig = rpcServiceConfig;
            netConfig = config;
            // The constructor opens the connection immediately.
            Reconnect();
        }

        private void Reconnect()
        {
            lock (currentConnectionLock)
            {
                if (network != null)
                {
                    network.Close();
                }
                // A stopped service closes its old connection but opens no new one.
                if (stopped)
                    return;
                network = new NetworkUdpConnection(netConfig, this);
                network.Connect();
                lastFlushTime = DateTime.UtcNow.AddMilliseconds(-rpcServiceConfig.udpRequestIntervalMS);
            }
        }

        public bool SendRpcRequest(IRpcCommand rpcReq)
        {
            // Only records the command with the current time; nothing is sent until the next
            // flush, and because resends keep this time, the timeout counts from this first
            // enqueue.
            var reqMsg = rpcReq.GetRpcRequest();
            reqMsg.id = reqSeqId;
            reqSeqId++;

            lock (waitingCommandsLock)
            {
                waitingCommands[reqMsg.id] = new WaitingCommand(reqMsg.id, common.DateUtils.DateTimeToUnixMs(DateTime.UtcNow), rpcReq);
            }
            // Example: after the id int.MaxValue - 1 is handed out, the counter reaches
            // int.MaxValue and is reset to 0, so int.MaxValue itself is never used.
            if (reqSeqId == int.MaxValue)
            {
                reqSeqId = 0;
            }
            // Always reports success, because queuing cannot fail here.
            return true;
        }

        /// <summary>
        /// Sent once, immediately, with no entry in the waiting table, so it is never retried and
        /// no reply is matched to it.
        /// </summary>
        public void SendSingletonRpc(IRpc rpc)
        {
            rpc.PrepareRpcRequest();
            var reqMsg = rpc.GetRpcRequest();
            reqMsg.requestType = rpc.RpcType();
            reqMsg.authenticationTicket = null;
            
            lock (currentConnectionLock)
            {
                network.Send(protobuf.MessageWriter.ToBytes(reqMsg));
            }
        }

        public void Update()
        {
            if (stopped)
                return;
            //flush requests
            if ((DateTime.UtcNow - lastFlushTime).TotalMilliseconds > rpcServiceConfig.udpRequestIntervalMS)
            {
                // The comparison is strict: with a 100 ms interval, a frame exactly 100 ms after
                // the last flush waits for the next frame.
                FlushRequests();
                lastFlushTime = DateTime.UtcNow;
            }
            //process responses
            List<NetworkResponse> localRepsonse;
            lock (respQueueLock)
            {
                // Swaps in a fresh list under the lock, so processing runs without holding it and
                // responses arriving meanwhile go to the new list.
                localRepsonse = responses;
                responses = new List<NetworkResponse>();
            }

            foreach (var resp in localRepsonse)
            {
                ProcessNetworkResponse(resp);
            }
        }

        /// <summary>
        /// Drops all pending commands, so they are neither resent nor matched to a reply.
        /// </summary>
        public void Clear()
        {
            lock (waitingCommandsLock)
            {
                waitingCommands.Clear();
            }
        }

        public void Start()
        {
            stopped = false;
        }

        public void Stop()
        {
            stopped = true;
        }

        private void FlushRequests()
        {
            DateTime flushTime = DateTime.UtcNow;
            long flushs = common.DateUtils.DateTimeToUnixMs(flushTime);
            // Snapshots the table under the lock, so timeout checks and sends happen outside it.
            WaitingCommand[] sendingCommands = null;
            lock (waitingCommandsLock)
            {
                sendingCommands = new WaitingCommand[waitingCommands.Count];
                int i = 0;
                foreach (var pair in waitingCommands)
                {
                    sendingCommands[i] = pair.Value;
                    i++;
                }
            }
            foreach (var cmd in sendingCommands)
            {
                // Example: with udpTimeoutMS of 3000, a command first queued 3200 ms ago stops the
                // service and reports a lost connection; at 2000 ms, above udpWaitingWarningMS, it
                // only raises the warning.
                long elapsedTime = flushs - cmd.sendingTime;
                if (elapsedTime > rpcServiceConfig.udpTimeoutMS)
                {
                    // The loop continues after stopping, so this command and later ones are still
                    // sent in this flush, and each expired command raises the event again.
                    Stop();
                    if (OnLoseConnectionEvent != null)
                    {
                        OnLoseConnectionEvent();
                    }
                }
                else if (elapsedTime > rpcServiceConfig.udpWaitingWarningMS)
                {
                    if (OnBadConnectionWarning != null)
                    {
                        OnBadConnectionWarning();
                    }
                }

                // Each resend prepares the request again and restores the original id, so the
                // server sees the same id every time.
                cmd.cmd.PrepareRpcRequest();
                var reqMsg = cmd.cmd.GetRpcRequest();
                reqMsg.id = cmd.reqId;
                reqMsg.requestType = cmd.cmd.RpcType();
                reqMsg.authenticationTicket = null;
                lock (currentConnectionLock)
                {
                    network.Send(protobuf.MessageWriter.ToBytes(reqMsg));
                }
            }
        }

        private void ProcessNetworkResponse(NetworkResponse response)
        {
            RpcResponse rpcResp = response.rpcResponse;

            if (response.requestCommand != null)
            {
                // Replies go to the command that sent them; a response with no command is a server
                // push.
                response.requestCommand.ReceivedResponseBody(rpcResp);
            }
            else
            {
                // Requires OnServerPushEvent to be set; the managers assign it in StartService.
                OnServerPushEvent(rpcResp);
            }
        }

        public void Destroy()
        {
            lock (currentConnectionLock)
            {
                // Stopping inside the connection lock keeps a concurrent Reconnect from opening a
                // new connection after this close.
                Stop();
                if (network != null)
                {
                    network.Close();
                }
            }
        }

        /// <summary>
        /// Connection lifecycle callbacks are ignored; only send and receive errors trigger
        /// Reconnect.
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
            Reconnect();
        }

        public void OnReceiveError(Exception e)
        {
            Reconnect();
        }

        public void OnReceived(byte[] payload)
        {
            if (payload == null)
                return;
            try
            {
                RpcResponse resp = protobuf.MessageReader.MergeFrom(new RpcResponse(), payload);
                lock (respQueueLock)
                {
                    // Pushes are queued without a command, so Update routes them to
                    // OnServerPushEvent.
                    if (resp.serverPush)
                    {
                        NetworkResponse networkResp = new NetworkResponse(null, resp);
                        responses.Add(networkResp);
                    }
                    else
                    {
                        // Lock order here is response queue first, then waiting table; other
                        // methods take the waiting-table lock on its own.
                        lock (waitingCommandsLock)
                        {
                            // A reply whose id is no longer waiting, such as a duplicate of an
                            // answered request, is dropped; removing the entry also stops further
                            // resends.
                            if (waitingCommands.ContainsKey(resp.id))
                            {
                                WaitingCommand waitingCmd = waitingCommands[resp.id];
                                waitingCommands.Remove(resp.id);
                                NetworkResponse networkResp = new NetworkResponse(waitingCmd.cmd, resp);
                                responses.Add(networkResp);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Malformed packets are logged and otherwise ignored.
                common.FPLogger.Error(common.FPLogger.Tag.BATTLE, "failed to process received data. [" + e.Message + "]" + e.StackTrace);
            }
        }

        public delegate void OnServerPush(RpcResponse rpcResponse);
    }
}
