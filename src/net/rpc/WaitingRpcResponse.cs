/*
 * Holds a total waiting time and a responded flag.
 */
namespace net.rpc
{
    public class WaitingRpcResponse
    {
        public float totalWaitingTime;
        public bool isResponded;
        public WaitingRpcResponse()
        {
        }
    }
}
