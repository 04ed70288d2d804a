/*
 * Presents a server-side input stream as a read-only .NET Stream, pulling bytes in chunks through
 * the CoreService calls readInputStream and closeInputStream, keyed by the session id and ref id
 * of the RemoteRef. Read serves bytes from the local buffer buf, advancing pos, and calls fill
 * only when that buffer is used up; fill swaps in the next chunk and resets pos. Once the server
 * reports the stream closed, closed is set and every later Read returns 0. Writing, seeking,
 * Length and Position throw NotSupportedException.
 */
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Core;
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
internal class RemoteInputStream : Stream
{
	protected readonly RemoteRef remoteRef;
    protected readonly CoreServiceSoap service;
    /// <summary>
    /// Set either by fill when the server reports end of data or by a successful Close; nothing in
    /// this class clears it again.
    /// </summary>
    protected bool closed;
    protected int pos;

	public RemoteInputStream(RemoteRef remoteRef) 
    {
        this.remoteRef = remoteRef;
        this.service = (CoreServiceSoap)remoteRef.getService("CoreService");
    }

	protected byte[] buf = new byte[0];

    /// <summary>
    /// Throws before touching pos or buf when the server reports an error, so the previous buffer
    /// state is kept.
    /// </summary>
    private void fill()
    {
        ByteReadResult res = service.readInputStream(remoteRef.GetSessionId(), remoteRef.refId());
		        
        if(res.excDesc != null) {
	        throw new IOException(res.excDesc.msg);
        }
        pos = 0;
        if (res.closed) {
            closed = true;            
			buf = new byte[0];             
        }
        else {
			buf = res.b;
		}
    }

    [ComVisibleAttribute(true)]
    public override int Read(byte[] b, int off, int len) 
    {
        if(closed) {
	        return 0;
        }		
        // Any negative operand sets the sign bit of the OR, which also catches int overflow of off
        // + len; e.g. off 4, len 8 on a 10-byte array gives 10 - 12 = -2 and throws.
        if((off | len | (off + len) | (b.Length - (off + len))) < 0) {
	        throw new IndexOutOfRangeException();
        }
	    if (len == 0) {
            return 0;
	    }

		if(buf == null || pos >= buf.Length) {
            fill();
			// A closed stream or an empty chunk both end here with 0, which Stream callers read as
			// end of data.
			if(buf == null || pos >= buf.Length) {
	            return 0;
			}
        }

        int avail = buf.Length - pos;
        // A Read never spans two chunks: with 100 bytes left in buf and len 4096, cnt is 100 and
        // the next call refills.
        int cnt = (avail < len) ? avail : len;
        Array.Copy(buf, pos, b, off, cnt);
        pos += cnt;
        return cnt;
    }

    [ComVisibleAttribute(true)]
    public override void Close()
    {
	    if (!closed) {
            VoidHolder res = service.closeInputStream(remoteRef.GetSessionId(), remoteRef.refId());
			// The reference is released before the error check, so on a server error it is already
			// released while closed stays false and the IOException propagates.
			remoteRef.release(false);
			if (res.excDesc != null) {
		        throw new IOException(res.excDesc.msg);
	        }	        
            closed = true;
            }
	}

    #region unsupported

    [ComVisibleAttribute(true)]
    public override void Write(byte[] buffer, int offset, int count) 
    {
        throw new NotSupportedException();
    }
    [ComVisibleAttribute(true)]
    public override void SetLength(Int64 l) 
    {
        throw new NotSupportedException();
    }
    [ComVisibleAttribute(true)]
    public override Int64 Seek(Int64 l, SeekOrigin o) 
    {
        throw new NotSupportedException();
    }
    [ComVisibleAttribute(true)]
    public override void Flush()
    {
    }
    
    [ComVisibleAttribute(true)]
    public override bool CanRead 
    {
        get 
        {
            return true;
        }
    }
    
    [ComVisibleAttribute(true)]
    public override bool CanWrite
    {
        get
        {
            return false;
        }
    }
    
    [ComVisibleAttribute(true)]
    public override bool CanSeek 
    {
        get 
        {
            return false;
        }
    }
    [ComVisibleAttribute(true)]
    public override Int64 Length
    {
        get 
        {
            throw new NotSupportedException();
        }
    }
    [ComVisibleAttribute(true)]
    public override Int64 Position 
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

    #endregion
}
}
