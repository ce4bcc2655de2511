/*
 * Prefixes a payload with its length as a 4-byte big-endian integer from NetworkUtils, producing
 * the frame that NetworkDecoder reads back.
 */
using System;
using UnityEngine;

namespace org.garvavia.network
{
    public class NetworkEncoder
    {
        private int frameLengthSize;

        public NetworkEncoder(int _frameLengthSize)
        {
            this.frameLengthSize = _frameLengthSize;
        }

        public byte[] Encode(byte[] payload)
        {
            byte[] encoded = new byte[frameLengthSize + payload.Length];
            byte[] lengthBuffer = NetworkUtils.intToByteArray(payload.Length);

            Buffer.BlockCopy(lengthBuffer, 0, encoded, 0, lengthBuffer.Length);
            Buffer.BlockCopy(payload, 0, encoded, lengthBuffer.Length, payload.Length);

            return encoded;
        }
    }
}
