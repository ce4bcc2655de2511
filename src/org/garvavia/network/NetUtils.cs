/*
 * Resolves a host name through DNS and pairs the first returned address with the given port,
 * throwing ArgumentException when no address comes back.
 */
using System.Net;
using System;

namespace org.garvavia.network
{
    public static class NetUtils
    {
        public static IPEndPoint GetIPEndPointFromHostName(string hostName, int port)
        {
            IPAddress[] addresses = Dns.GetHostAddresses(hostName);
            if (addresses.Length == 0)
            {
                throw new ArgumentException("Unable to retrieve address from specified host name.", "hostName");
            }
            return new IPEndPoint(addresses[0], port);
        }
    }
}
