/*
 * Holds connection settings as public fields with defaults. [Serializable] lets Unity serialize
 * these fields, and NetworkClient passes one instance unchanged to each new TCP connection.
 */
using System;
using UnityEngine;

namespace org.garvavia.network
{
    [Serializable]
    public class NetworkConfig
    {
        /// <summary>
        /// As a const it belongs to the type and is not part of any instance's serialized fields.
        /// </summary>
        public const string NetChannel = "net";

        public bool useSsl;
        public string host = "localhost";
        public int port = 8000;
        public int frameLengthSize=4;
        public int inBufferSize = 10000;
        public int maxUdpDatagramSize = 508;
        public int sendTimeout = 500;
        public int receiveTimeout = 500;

        //Auto-reconnecting when disconnect
        public bool autoReconnecting = true; //true:enable auto-reconnecting; false:disable auto-reconnecting
        public long maxAutoReconnectingMillsecs = 180000; // 3 minutes

        //TCP config
        public bool tcpNoDelay=true;
        public int tcpSendTimeoutSeconds=1000;
        public int tcpConnectingTimeoutSeconds =10;

        //KeepAlive switch
        public bool tcpKeepAlive = true;
    }
}
