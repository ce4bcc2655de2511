/*
 * An rpc command whose request carries only audits: it keeps the given service name, makes one
 * request up front, reports rpc type 0, and ignores both error and success responses.
 */
using protobuf;
using sharedlibs.rpc;

namespace net.rpc {
    /// <summary>
    /// RpcCommand class for registering an audit change
    /// </summary>
    public class AuditChangeRpcCommand : IRpcWithAuditsCommand {
        private RpcRequest rpcRequest;
        private string serviceName;

        public AuditChangeRpcCommand(string serviceName) {
            this.serviceName = serviceName;
            // Made once, so every GetRpcRequest call, including the base class's audit attachment
            // before sending, works on this same object.
            this.rpcRequest = new RpcRequest();
        }

        ///<see cref="IRpcWithAuditsCommand.RpcType"/>
        public override int RpcType() {
            return 0;
        }

        ///<see cref="IRpcWithAuditsCommand.ServiceName"/>
        public override string ServiceName() {
            return serviceName;
        }

        ///<see cref="IRpcWithAuditsCommand.GetRpcRequest"/>
        public override RpcRequest GetRpcRequest() {
            return rpcRequest;
        }

        ///<see cref="IRpcWithAuditsCommand.ReceivedError"/>
        public override void ReceivedError(RpcResponse rpcResponse) {
        }

        ///<see cref="IRpcWithAuditsCommand.ReceivedResponseBody"/>
        public override void ReceivedResponseBody(RpcResponse rpcResponse) {
        }
    }
}
