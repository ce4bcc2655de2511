using System.Collections.Generic;
using protobuf;
using sharedlibs.rpc;

namespace net.rpc {
    /// <summary>
    /// Represents an rpc command that has audits attached
    /// </summary>
    public abstract class IRpcWithAuditsCommand : IRpcCommand, IRpc {
        /// <summary>
        /// Returns the type of rpc command
        /// </summary>
        /// <returns>The rpc type</returns>
        public abstract int RpcType();

        /// <summary>
        /// Returns the name of the service command being targeted
        /// </summary>
        /// <returns>Service name</returns>
        public abstract string ServiceName();

        /// <summary>
        /// Returns the rpc request
        /// </summary>
        /// <returns>The rpc request</returns>
        public abstract RpcRequest GetRpcRequest();

        /// <summary>
        /// handler for receiving an error response
        /// </summary>
        public abstract void ReceivedError(RpcResponse rpcResponse);

        /// <summary>
        /// handler for the successful response
        /// </summary>
        public abstract void ReceivedResponseBody(RpcResponse rpcResponse);

        /// <summary>
        /// Never reassigned here. GetAudits hands out this live list, so callers add audits to it
        /// directly.
        /// </summary>
        private List<IAuditChange> audits = new List<IAuditChange>();

        protected IRpcWithAuditsCommand() {
        }

        /// <summary>
        /// Returs the list of audit changes attached to this rpc. All changes internally are attached to the RpcRequest
        /// before making the request
        /// </summary>
        /// <returns></returns>
        public List<IAuditChange> GetAudits() {
            return this.audits;
        }

        /// <summary>
        /// Called before sending the request
        /// </summary>
        public virtual void PrepareRpcRequest() {
            // Overrides must keep this call or the audits are never sent. Each call lists them
            // afresh, so a resend carries every audit once.
            AttachAuditsToRpc();
        }

        /// <summary>
        /// Attaches the list of audits to this request.
        /// </summary>
        private void AttachAuditsToRpc() {
            if (this.audits == null || this.audits.Count == 0) {
                return;
            }

            var rpcRequest = GetRpcRequest();
            var reqList = rpcRequest.auditChanges;
            reqList.Clear();
            for (int i = 0; i < this.audits.Count; i++) {
                var req = new AuditChangeRequest();
                // The audit id is its index in the list, starting at 0. It ties each
                // AuditChangeRequest to audits[i].
                req.id = i;
                req.auditType = this.audits[i].AuditType();
                var reqBody = this.audits[i].GetRequestBody();
                if (reqBody != null) {
                    // A null body or header leaves that field unset rather than empty bytes.
                    req.body = MessageWriter.ToBytes(reqBody);
                }

                var reqHeader = this.audits[i].GetHeader();
                if (reqHeader != null) {
                    req.header = MessageWriter.ToBytes(reqHeader);
                }

                reqList.Add(req);
            }
        }
    }
}
