/*
 * Exposes a server-side input stream as a read-only, forward-only Stream by pulling chunks over
 * the CoreService SOAP interface. Read serves bytes from the current chunk in buf, tracked by pos,
 * and calls fill for a new chunk only once that one is used up. Close tells the server to close
 * the stream and releases the remote reference. Seeking, writing, Length and Position throw
 * NotSupportedException.
 */
using System;
using System.IO;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Apiservice.Core;
namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
    /// <summary>Implementation of io.inputstream interface for serverside reading. </summary>
    internal class RemoteInputStream : System.IO.Stream
    {
        protected readonly RemoteRef remoteRef;
        protected readonly CoreServiceSoap service;
        protected bool closed;
        protected int pos;
        /// <summary>
        /// Starts empty so that the first Read finds pos &gt;= buf.Length and fetches a chunk.
        /// </summary>
        protected byte[] buf = new byte[0];

        public RemoteInputStream(RemoteRef remoteRef)
        {
            this.remoteRef = remoteRef;
            this.service = ((CoreServiceSoap)remoteRef.getService("CoreService"));
        }


        /// <summary>Fills a buffer with a new chunk of data. Exceptions are passed to user. </summary>
        private void fill()
        {
            ByteReadResult readresult = service.readInputStream(remoteRef.GetSessionId(), remoteRef.refId());

            if (readresult.excDesc != null)
            {
                throw new System.IO.IOException(readresult.excDesc.msg);
            }
            pos = 0;
            // At end of stream the buffer is emptied, so Read's second check returns 0, and closed
            // makes later reads return 0 without contacting the server.
            if (readresult.closed)
            {
                closed = true;
                buf = new byte[0];
            }
            else
            {
                buf = readresult.b;
            }
        }

        public override int Read(byte[] b, int off, int len)
        {
            if (closed)
            {
                return 0;
            }
            // OR-ing the values gives a negative result if any one is negative: a negative off or
            // len, an off+len sum that overflowed int, or a range past the array end. For example,
            // off 2 and len 3 with b.Length 4 give 4 - 5 = -1.
            if ((off | len | off + len | (b.Length - (off + len))) < 0)
            {
                throw new IndexOutOfRangeException();
            }
            if (len == 0)
            {
                return 0;
            }
            if ((buf == null) || (pos >= buf.Length))
            {
                fill();
                if ((buf == null) || (pos >= buf.Length))
                {

                    return 0;
                }
            }
            // Copies at most what is left in the current chunk and does not refill to satisfy len:
            // with 10 bytes in buf, pos 8 and len 5, it copies 2 bytes and returns 2.
            int bufAvail = (buf.Length - pos);
            int cpLen = (bufAvail < len) ? bufAvail : len;
            Array.Copy(buf, pos, b, off, cpLen);
            pos += cpLen;
            return cpLen;
        }

        public override void Close()
        {
            if (!closed)
            {
                // only close once per inputstream
                VoidHolder result = service.closeInputStream(remoteRef.GetSessionId(), remoteRef.refId());
                // The reference is released before the server's result is checked, and closed is
                // set only after a result without error.
                remoteRef.release(false);
                if (result.excDesc != null)
                    throw new System.IO.IOException(result.excDesc.msg);
                closed = true;
            }
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
        public override void SetLength(long l)
        {
            throw new NotSupportedException();
        }
        public override long Seek(long l, System.IO.SeekOrigin o)
        {
            throw new NotSupportedException();
        }
        public override void Flush()
        {
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }

        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }

        }
        public override bool CanSeek
        {
            get
            {
                return false;
            }

        }
        public override long Length
        {
            get
            {
                throw new NotSupportedException();
            }

        }
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }

            set
            {
                throw new NotSupportedException();
            }

        }

    }
}
