using System;
using System.Collections.Generic;
using System.Collections;
using protobuf;
using net.rpc;
using common;
using org.garvavia.network;
using gateway.proto;
using sharedlibs.rpc;

namespace net.rpc
{
	/// <summary>
	/// Keeps at most one outgoing request at a time; audit changes are batched into it until a
	/// flush sends it, and replies are handed to the game from Update on the main thread.
	/// </summary>
	public class RpcService : IRpcService, ConnectionListener
	{
		NetworkClient netClient;
		org.garvavia.network.NetworkConfig config;

        private RpcServiceConfig rpcServiceConfig;

		private AuthTicketService ticketService;

		private int rpcSequenceId;

		private IRpcCommand currentRequest;

		private RpcRequestStatus rpcRequestStatus;

		private float timeToAutoFlush;

		private long lastDisconnectionTime = -1L;

		private bool closed;

		private int numOfResend;

		/// <summary>
		/// Filled from network callbacks under respQueueLock and drained by Update; never read it
		/// without the lock.
		/// </summary>
		private List<NetworkResponse> responses = new List<NetworkResponse> ();
			
		private object respQueueLock = new object ();

		public delegate void OnLoseConnection ();

		public OnLoseConnection OnLoseConnectionEvent;

		public delegate void OnRequestSendingFailure (IRpcCommand cmd);

		public OnRequestSendingFailure OnRequestSendingFailureEvent;

		public delegate void OnReceivingFailure ();

		public OnReceivingFailure OnReceivingFailureEvent;

		public delegate void OnServerPush (sharedlibs.rpc.RpcResponse rpcResponse);

		public OnServerPush OnServerPushEvent;

		public delegate void OnServerConnected ();

		public OnServerConnected OnServerConnectedEvent;

		public delegate void OnSignalNetworkIssue (NetworkIssueSignalType signalType);

		public OnSignalNetworkIssue OnSignalNetworkIssueEvent;

		public delegate void OnMaintenance ();

		public OnMaintenance OnMaintenanceEvent;

		public delegate void OnRedirectHost (string redirectHost, int redirectPort);

		public OnRedirectHost OnRedirectHostEvent;

		public delegate void OnNewerVersion (bool forcedUpgrade, VersionInfoTO newVersion);

		public OnNewerVersion OnNewerVersionEvent;

		public RpcService (RpcServiceConfig rpcServiceConfig,
			org.garvavia.network.NetworkConfig config, AuthTicketService ticketService)
		{
            this.rpcServiceConfig = rpcServiceConfig;
			this.config = config;
			this.ticketService = ticketService;
			this.netClient = new NetworkClient (config, this);
		}

        public void Connect(bool force = false) {
            closed = false;
            if (!netClient.IsConnected()) {
                netClient.ConnectAsync(force);
            }
        }

        public bool IsConnected () {
            return netClient.IsConnected ();
        }

        public virtual void OnResume () {
            this.Connect ();
        }

        public virtual void OnPause () {
            this.Flush ();
        }
			
		/// <summary>
		/// Call once per frame. The auto-flush countdown only runs while a request is pending, so
		/// queued audits go out at most FlushAuditDelaySeconds after the first one arrives.
		/// </summary>
		public virtual void Update ()
		{
			if (this.currentRequest != null) {
				// A zero or negative timer means a fresh countdown; with the default of 5 seconds,
				// a request queued now flushes about five seconds of frames later.
				if (this.timeToAutoFlush <= 0f) {
					this.timeToAutoFlush = this.rpcServiceConfig.FlushAuditDelaySeconds;
				}
				this.timeToAutoFlush -= UnityEngine.Time.deltaTime;
				if (this.timeToAutoFlush <= 0f) {
					Flush ();
				}
			}

			List<NetworkResponse> tempResponses;

			// Swapping in a new list keeps the lock short and lets handlers run without holding
			// it, so a reply arriving during processing lands in the new list for the next frame.
			lock (respQueueLock) {
				tempResponses = this.responses;
				this.responses = new List<NetworkResponse> ();
			}
				
			foreach (var res in tempResponses) {
				ProcessNetworkResponse (res);
			}

		}
			
		/// <summary>
		/// Pushes flagged by the server go straight to OnServerPushEvent; replies matching the
		/// pending command go to that command; anything else is also treated as a push.
		/// </summary>
		private void ProcessNetworkResponse (NetworkResponse response)
		{
			if (response.rpcResponse.serverPush) {

				if (OnServerPushEvent != null) {
					OnServerPushEvent (response.rpcResponse);
				}
				return;
			}
				
			if (response.IsRequestedResponse ()) {
					
				if (response.rpcResponse.error != null) {
					response.requestCommand.ReceivedError (response.rpcResponse);
				} else {
					response.requestCommand.ReceivedResponseBody (response.rpcResponse);
				}
					
				return;
			}
			if (OnServerPushEvent != null) {
				OnServerPushEvent (response.rpcResponse);
			}
		}
		


		public bool HasOutgoingRequest ()
		{
			return this.currentRequest != null;
		}



		/// <summary>
		/// Drops the pending command without telling it; a reply that arrives later for it is then
		/// handed to OnServerPushEvent as unmatched.
		/// </summary>
		public void CancelCurrentRequest ()
		{
			this.currentRequest = null;
			this.rpcRequestStatus = RpcRequestStatus.NoRequest;
		}

		/// <summary>
		/// Returns false while another request is pending, including an audit batch still queueing;
		/// the caller must retry later.
		/// </summary>
		public bool SendRpcRequest (IRpcCommand rpcReq)
		{
			if (this.currentRequest != null) {
				return false;
			}
			this.currentRequest = rpcReq;
			this.Flush ();

			return true;
		}

        /// <summary>
        /// Sends outside the single-request slot: no sequence id, no status change and no reply
        /// matching, so replies land as pushes.
        /// </summary>
        public void SendSingletonRpc (IRpc rpc) {
            sharedlibs.rpc.RpcRequest rpcReq = rpc.GetRpcRequest();
            rpcReq.authenticationTicket = ticketService.ticket;
            netClient.SendAsync(
                CreateGatewayRequest(rpc.ServiceName(), rpcReq)
            );
        }

		/// <summary>
		/// First waits up to MaxRequestWaitingSecs for any pending request to finish and cancels it
		/// if it does not, then sends rpcCmd and waits, resending through OnSendError on each
		/// timeout.
		/// </summary>
		public IEnumerator SendRpcRequestCoroutine (IRpcCommand rpcCmd)
		{
			WaitingRpcResponse status = new WaitingRpcResponse ();
			IEnumerator waitingTask = ResponseWaitingTask (status);
			while (waitingTask.MoveNext()) {
				yield return waitingTask.Current;
			}

			if (!status.isResponded) {
				this.CancelCurrentRequest ();
			}

			this.currentRequest = rpcCmd;
			this.Flush ();
			
			RpcRequest rpcReq = rpcCmd.GetRpcRequest ();
			bool reqFinished = false;
			while (!reqFinished) {
				status = new WaitingRpcResponse ();
				waitingTask = ResponseWaitingTask (status);
				while (waitingTask.MoveNext()) {
					yield return waitingTask.Current;
				}
				// A timeout counts as a send error, so after RpcMaxRetries resends the request is
				// cancelled, the wait sees no pending request, and the loop ends as responded.
				if (!status.isResponded) {
					this.OnSendError (new byte[0], null);
					yield return null;
				} else {
					reqFinished = true;
				}

			}

		}



		/// <summary>
		/// Polls every CoroutineInterval seconds; with 0.2 and 3 seconds it gives up after about 15
		/// polls. Reports responded when the pending request is gone, whatever the reason.
		/// </summary>
		private IEnumerator ResponseWaitingTask (WaitingRpcResponse status)
		{
			status.totalWaitingTime = 0;
			while (this.currentRequest != null && status.totalWaitingTime < this.rpcServiceConfig.MaxRequestWaitingSecs) {
				status.totalWaitingTime += this.rpcServiceConfig.CoroutineInterval;
				yield return new UnityEngine.WaitForSeconds(this.rpcServiceConfig.CoroutineInterval);
			}
			if (this.currentRequest != null) {
				//time out
				status.isResponded = false;
			} else {
				status.isResponded = true;
			}
		}
			
        /// <summary>
        /// Returns true when the change was added to the batch. Returns false when it must be
        /// queued again later: another kind of request is pending, the batch is already on the
        /// wire, or the batch is for a different service (in which case it is flushed).
        /// </summary>
        public bool QueueAuditChange(string serviceName, IAuditChange auditChange)
        {
            if (this.currentRequest == null) {
                this.rpcRequestStatus = RpcRequestStatus.Queueing;
                this.currentRequest = new AuditChangeRpcCommand(serviceName);
            }

            if (!(this.currentRequest is IRpcWithAuditsCommand))
            {
                this.Flush();
                return false;
            }

            // Once sent, the audit list belongs to the in-flight request; adding to it would
            // change what a resend carries.
            if (this.rpcRequestStatus == RpcRequestStatus.Sending || this.rpcRequestStatus == RpcRequestStatus.Sent)
            {
                return false;
            }

			IRpcWithAuditsCommand rpcAuditCmd = (IRpcWithAuditsCommand)this.currentRequest;

			if (rpcAuditCmd.ServiceName() != serviceName) {
                this.Flush();
                return false;
            }

            rpcAuditCmd.GetAudits().Add(auditChange);
            // With the default of 10, the tenth change triggers an immediate send instead of
            // waiting for the timer.
            if (rpcAuditCmd.GetAudits().Count >= this.rpcServiceConfig.FlushAuditsAtCount)
            {
				this.Flush();
            }
            return true;
        }

		public void ForceFlush () {
			this.FlushCurrentRequest (true);
		}

		public void Flush ()
		{
            this.FlushCurrentRequest ();
		}

		/// <summary>
		/// Without force, a request already sending or sent is not resent; the caller is told
		/// through a FlushDelay signal. Forced resends take a new sequence id, so only the latest
		/// id is tied to this request.
		/// </summary>
		private void FlushCurrentRequest (bool force = false) {
			if (this.currentRequest == null) {
				return;
			}
			if (!force) {
				if (this.rpcRequestStatus == RpcRequestStatus.Sending || this.rpcRequestStatus == RpcRequestStatus.Sent) {


					if (this.OnSignalNetworkIssueEvent != null) {
						this.OnSignalNetworkIssueEvent (NetworkIssueSignalType.FlushDelay);
					}
					return;
				}
			}
								
			this.rpcRequestStatus = RpcRequestStatus.Sending;
			rpcSequenceId++;

			currentRequest.PrepareRpcRequest ();
			RpcRequest rpcReq = currentRequest.GetRpcRequest ();
			rpcReq.id = rpcSequenceId;
			rpcReq.requestType = currentRequest.RpcType ();
			// The ticket is read at send time so a ticket renewed between resends is used.
			rpcReq.authenticationTicket = ticketService.ticket;

            // Set before the send: the reply may arrive on the network thread (which sets
            // Responded) before SendAsync returns, so Sent means handed over, not delivered.
            this.rpcRequestStatus = RpcRequestStatus.Sent;
            if (rpcServiceConfig.isGatewayRequest) {
                netClient.SendAsync(
                    CreateGatewayRequest(currentRequest.ServiceName(), rpcReq)
                );
            } else {
                netClient.SendAsync(MessageWriter.ToBytes(rpcReq));
            }
            

		}

        /// <summary>
        /// The gateway header repeats the ticket and carries the request id as tokenid so the
        /// gateway can route and tag the inner payload.
        /// </summary>
        private byte[] CreateGatewayRequest (string service, RpcRequest rpcRequest) {
            ReqGatewayMessage reqGatewayMessage = new ReqGatewayMessage();
            reqGatewayMessage.dataType = GatewayRequestType.SendData;
            reqGatewayMessage.rpcPayload = MessageWriter.ToBytes(rpcRequest);
            reqGatewayMessage.header = new GatewayRequestHeader();
            reqGatewayMessage.header.platform = Platform.IOS;
            reqGatewayMessage.header.authentication = ticketService.ticket;
            reqGatewayMessage.header.service = service;
            reqGatewayMessage.header.tokenid = "" + rpcRequest.id;
			reqGatewayMessage.header.userId = ticketService.userId;
			reqGatewayMessage.header.version = "1.0.0.0";


            return MessageWriter.ToBytes(reqGatewayMessage);
        }

		#region ConnectionListener Implementation
		public void OnConnectingFailure (ConnectingFailure failure)
		{
			DisconnectionHandling ();

		}

		public void OnConnected ()
		{
			// -1 restarts the reconnect window for the next disconnection.
			lastDisconnectionTime = -1L;
			// A request sent while the link was down, or left unanswered by the link that went down, goes
			// out again on the new link.
			if (this.rpcRequestStatus == RpcRequestStatus.Sent) {
				ForceFlush ();
			}
			if (OnServerConnectedEvent != null) {
				OnServerConnectedEvent ();
			}

		}

		public void OnDisconnected ()
		{			
			DisconnectionHandling ();
		}

		/// <summary>
		/// Resends the pending request by force up to RpcMaxRetries times; after that it cancels
		/// it, resets the counter and reports the failed command. A reply to the request resets the
		/// counter too, so each request gets its own resends.
		/// </summary>
		public void OnSendError (byte[] payload, System.Exception e)
		{
			if (this.numOfResend < rpcServiceConfig.RpcMaxRetries) {
				if (this.OnSignalNetworkIssueEvent != null) {
					this.OnSignalNetworkIssueEvent (NetworkIssueSignalType.Sending);
				}

				this.numOfResend++;
				ForceFlush ();
			} else {
				IRpcCommand failedRequest = this.currentRequest;
				this.CancelCurrentRequest ();
				this.numOfResend = 0;

				if (this.OnSignalNetworkIssueEvent != null) {
					this.OnSignalNetworkIssueEvent (NetworkIssueSignalType.Sending);
				}

				if (this.OnRequestSendingFailureEvent != null) {
					this.OnRequestSendingFailureEvent (failedRequest);
				}

			}
		}

		public void OnReceived (byte[] payload)
		{
			if (rpcServiceConfig.isGatewayRequest) {
				OnReceivedGatewayResponse (payload);
			} else {
				OnReceivedRpcResponse (payload);
			}
		}

		public void OnReceivedRpcResponse (byte[] payload)
		{
			//process response
			if (payload == null) {
				return;
			}

			// Runs on the network client's callback; only queueing and the pending-request check
			// happen here, and handlers run later in Update.
			RpcResponse rpcResponse = MessageReader.MergeFrom (
				new RpcResponse (), payload
			);
			lock (respQueueLock) {
				NetworkResponse resp = new NetworkResponse (this.currentRequest,
					rpcResponse);

				// Clearing the pending request here, under the lock, stops a timeout or resend
				// from handling it again and frees the slot for the next request.
				if (resp.IsRequestedResponse ()) {
					//avoid duplicated handling
					this.currentRequest = null;
					this.rpcRequestStatus = RpcRequestStatus.Responded;
					this.numOfResend = 0;
				}
				this.responses.Add (resp);
			}

		}

		public void OnReceivedGatewayResponse (byte[] payload) {
			if (payload == null) {
				return;
			}
			RespGatewayMessage response = MessageReader.MergeFrom (
				new RespGatewayMessage (), payload
			);
			// Maintenance, redirect and forced-upgrade replies carry no RPC payload for the game;
			// the pending request stays open and will time out or be retried.
			try {
				if (response.header.status == GatewayStatus.GW_UNDER_MAINTENANCE) {
					if (this.OnMaintenanceEvent != null) {
						this.OnMaintenanceEvent ();
					}
				} else if (response.header.status == GatewayStatus.GW_REDIRECT) {
					if (this.OnRedirectHostEvent != null) {
						this.OnRedirectHostEvent (response.header.redirectHost, response.header.redirectPort);
					}
                } else if (response.header.status == GatewayStatus.GW_FORCED_UPGRADE_REQUIRED) {
                    if (this.OnNewerVersionEvent != null) {
                        this.OnNewerVersionEvent(true, response.header.newversion);
                    }
                }
                else {
					if (response.rpcPayload != null) {
						byte[] rpcPayload = response.rpcPayload;
						if (response.header.compressed) {
							rpcPayload = Compression.Decompress (rpcPayload);
						}
						this.OnReceivedRpcResponse (rpcPayload);
						// A newer but optional version is reported only alongside a normal reply.
						if(response.header.newversion != null && OnNewerVersionEvent != null) {
							OnNewerVersionEvent(false, response.header.newversion);
						}
					}
				}

			} catch (System.Exception e) {
				this.OnReceiveError (e);
				return;
			}
		}

		public void OnReceiveError (System.Exception e)
		{
			if (this.OnSignalNetworkIssueEvent != null) {
				this.OnSignalNetworkIssueEvent (NetworkIssueSignalType.Receiving);
			}

			if (this.OnReceivingFailureEvent != null) {
				this.OnReceivingFailureEvent ();
			}
		}



		#endregion

		#region connection handling

		/// <summary>
		/// While auto reconnecting, keeps trying until maxAutoReconnectingMillsecs have passed
		/// since the first failure, then reports lost connection. The start time is only reset on a
		/// successful connect.
		/// </summary>
		private void DisconnectionHandling ()
		{
			if (closed) {
				return;
			}
			if (config.autoReconnecting) {
				if (this.OnSignalNetworkIssueEvent != null) {
					this.OnSignalNetworkIssueEvent (NetworkIssueSignalType.Reconnecting);
				}

				if (lastDisconnectionTime < 0) {
					lastDisconnectionTime = DateUtils.DateTimeToUnixMs (DateTime.UtcNow);
				}

				long lasting = DateUtils.DateTimeToUnixMs (DateTime.UtcNow) - lastDisconnectionTime;

				if (lasting < config.maxAutoReconnectingMillsecs) {
					netClient.ConnectAsync (false);
					return;
				}

			}

			if (this.OnLoseConnectionEvent != null) {
				this.OnLoseConnectionEvent ();
			}
		}

		#endregion

		/// <summary>
		/// Drops the pending request without notifying it.
		/// </summary>
		public void Close ()
		{
			this.currentRequest = null;
			this.rpcRequestStatus = RpcRequestStatus.NoRequest;
			closed = true;
			netClient.Close ();
		}

	}
}
