/*
 * Converts lengths to and from big-endian bytes for framing; for example, 258 becomes {0,0,1,2},
 * which decodes back to 258.
 */
namespace org.garvavia.network
{
	public class NetworkUtils
	{
		public NetworkUtils ()
		{
		}

		public static byte[] intToByteArray(int len)
		{
			byte[] b = new byte[4];
			b[0] = (byte)(len>>24);
			b[1] = (byte)(len>>16);
			b[2] = (byte)(len>>8);
			b[3] = (byte)len;
			return b;
		}

		public static int byteArrayToInt(byte[] data)
		{
			int v = 0;
			for (int i=0; i<data.Length; i++) {
				v = (v<<8) + (data[i] & 0xFF);
			}
			return v;
		}
	}
}
