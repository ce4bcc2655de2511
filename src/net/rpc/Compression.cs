/*
 * Gzip-compresses and decompresses whole byte arrays in memory, using SharpZipLib streams that
 * read from or write into MemoryStream buffers.
 */
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;

namespace net.rpc {
    public static class Compression {
        public static byte[] Decompress(byte[] gzip) {
            // Create a GZIP stream with decompression mode.
            // ... Then create a buffer and write into while reading from the GZIP stream.
            using (GZipInputStream stream = new GZipInputStream(new MemoryStream(gzip))) {
                const int size = 4096;
                byte[] buffer = new byte[size];
                using (MemoryStream memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        // Read can return fewer than 4096 bytes before the end, so the loop keeps
                        // going until Read returns 0, and input of any length is fully drained.
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    return memory.ToArray();
                }
            }
        }

        public static byte[] Compress(byte[] raw) {
            using (MemoryStream memory = new MemoryStream()) {
                using (GZipOutputStream gzip = new GZipOutputStream(memory)) {
                    gzip.Write(raw, 0, raw.Length);
                    // Close finishes the gzip data, including its trailer, so the bytes in memory
                    // are complete before ToArray copies them out.
                    gzip.Close();
                }
                return memory.ToArray();
            }
        }
    }
}
