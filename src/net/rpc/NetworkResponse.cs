namespace net.rpc {
    ///<summary>
    /// Read only representation of a network response for an rpc command
    /// </summary> 
    public class NetworkResponse {
        public NetworkResponse(IRpcCommand requestCommand, sharedlibs.rpc.RpcResponse rpcResp) {
            this.rpcResponse = rpcResp;
            this.requestCommand = requestCommand;
        }

        /// <summary>
        /// Deserialized parsed response from the server
        /// </summary>
        public sharedlibs.rpc.RpcResponse rpcResponse { get; private set; }

        /// <summary>
        /// Additional info about the request
        /// </summary>
        public IRpcCommand requestCommand { get; private set; }

        /// <summary>
        /// Ensures whether this response is indeed the response to the request we made
        /// </summary>
        /// <returns>true if the response is same as the request fired. False otherwise</returns>
        public bool IsRequestedResponse() {
            // A response built without a command never counts as matching.
            if (this.requestCommand == null) {
                return false;
            }
            var request = this.requestCommand.GetRpcRequest();
            // Both the request id and the request type must match. An equal id alone is not
            // enough.
            return request.id == rpcResponse.id && request.requestType == rpcResponse.requestType;
        }
    }
}
