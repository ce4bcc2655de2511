/*
 * Implements ConnectionListener with empty bodies, so every connection event, received payload and
 * error passed to it is ignored.
 */
using System;

namespace org.garvavia.network
{
    public class DummyConnectionListener : ConnectionListener
    {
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
        }

        public void OnReceiveError(Exception e)
        {
        }
    }
}
