/*
 * Holds the tuning values RpcService reads: audit flush delay and count, coroutine poll interval,
 * request wait limit, retry limit, and whether requests travel inside gateway messages.
 */
namespace net.rpc
{
    public class RpcServiceConfig
    {
        public const string RpcChannel = "rpc";
        public float FlushAuditDelaySeconds = 5;
        public float FlushAuditsAtCount = 10;
        public float CoroutineInterval = 0.2f;
        public long MaxRequestWaitingSecs = 3;
        public int RpcMaxRetries = 2;

        public bool isGatewayRequest = true;

        public int udpRequestIntervalMS = 10;
        public int udpWaitingWarningMS = 3000;
        public int udpTimeoutMS = 5000;
        public int udpContinousLoseTimeMs = 5000;

        public RpcServiceConfig() {
            
        }
    }
}
