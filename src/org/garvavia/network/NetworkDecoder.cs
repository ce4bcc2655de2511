/*
 * Reads length-prefixed frames from a stream through chained asynchronous reads and hands each
 * complete payload to a StreamReadListener. ReadMessageContinuously fills a frameLengthSize
 * header, decodes it as a big-endian length, then fills a body buffer of that length before
 * starting the next header. Each completion callback starts the next read, so one read is
 * outstanding at a time. isStopped, set on a closed connection or a header read error, ends the
 * chain at the next step.
 */
using System.IO;
using System;

namespace org.garvavia.network
{
	public class NetworkDecoder
	{
		private Stream stream;
		private int frameLengthSize;
		public StreamReadListener listener;
        private bool isStopped = false;

		public NetworkDecoder (Stream _stream, StreamReadListener _listener, int _frameLengthSize)
		{
			this.stream = _stream;
			this.listener = _listener;
			this.frameLengthSize = _frameLengthSize;
		}

		public void ReadMessageContinuously ()
		{
			ReadMessageHeader (new byte[frameLengthSize], 0);
		}

		private void ReadMessageHeader (byte[] buffer, int bytesRead)
		{
		    if (isStopped)
		    {
		        return;
		    }

			stream.BeginRead (buffer, bytesRead, frameLengthSize - bytesRead, (IAsyncResult result) => {
				int lengthBytesRead = 0;

				try {
					lengthBytesRead = stream.EndRead (result);
				} catch (Exception e) {
					listener.OnReceiveEndWithError (e);
				    isStopped = true;
					return;
				}

				if (lengthBytesRead == 0) { //connection closed
					isStopped = true;
					this.listener.OnReceiveEndWithError (new EndOfStreamException ("connection closed by the server"));
				} else if (bytesRead + lengthBytesRead < frameLengthSize) {
					ReadMessageHeader (buffer, bytesRead + lengthBytesRead);
				} else {
					int expectedPayloadSize = NetworkUtils.byteArrayToInt(buffer);
                    ReadMessageBodyRecursive (new byte[expectedPayloadSize], 0);
				}
			}, null);
		}

        private void ReadMessageBodyRecursive (byte[] payload, int bytesRead)
		{
		    if (isStopped)
		    {
		        return;
		    }

			int expectedSize = payload.Length;

			stream.BeginRead (payload, bytesRead, expectedSize - bytesRead, (IAsyncResult result) => {
				int bodyBytesRead = 0;

				try {
					bodyBytesRead = stream.EndRead (result);
					// bytesRead is the captured parameter, so the running total lives in this
					// callback and is passed to the next read.
					bytesRead += bodyBytesRead;
				} catch (Exception e) {
					listener.OnReceiveEndWithError (e);
					return;
				}

				// For a zero-length frame the read asks for 0 bytes and gets 0, but bytesRead
				// equals expectedSize, so an empty payload is delivered instead of being treated
				// as a close.
				if (bodyBytesRead == 0 && bytesRead < expectedSize) { //connection closed
					isStopped = true;
					this.listener.OnReceiveEndWithError (new EndOfStreamException ("connection closed by the server"));
				} else if (bytesRead < expectedSize) {
                    ReadMessageBodyRecursive (payload, bytesRead);
				} else {
                    this.listener.OnPayLoadReceived(payload);
					ReadMessageHeader (new byte[frameLengthSize], 0);
				}
			}, null);
		}
	}
}
