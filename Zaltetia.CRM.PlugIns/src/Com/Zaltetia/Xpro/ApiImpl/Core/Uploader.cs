/*
 * Copies a local Stream to a remote output stream through CoreService writeOutputStream, sending
 * chunks of at most maxChunkSize bytes, and calls closeOutputStream at the end only when
 * explicitClose is true. A server error aborts with an IOException after earlier chunks have
 * already been sent.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Apiservice.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{

internal class Uploader
{	
	[ComVisibleAttribute(true)]
	public static void upload(RemoteRef remoteRef, Stream stream, 
		int maxChunkSize, bool explicitClose)
	{			
		CoreServiceSoap service = 
			(CoreServiceSoap)remoteRef.getService("CoreService");
		byte[] buf = new byte[maxChunkSize];
	
		while(true) {
			int c = stream.Read(buf, 0, buf.Length);
			// Read returning 0 is the only exit from the loop.
			if(c == 0) {
				if(explicitClose) {
					VoidHolder res = service.closeOutputStream(remoteRef.GetSessionId(), 
						remoteRef.refId());
					if(res.excDesc != null)
						throw new IOException(res.excDesc.msg);				
				}
				break;
			}
			if(buf.Length == c) {
				VoidHolder res = service.writeOutputStream(remoteRef.GetSessionId(), 
					remoteRef.refId(), buf);	
				if(res.excDesc != null) 
					throw new IOException(res.excDesc.msg);
			}
			else {
				// A short read is copied to an exact-size array so unread stale bytes are not
				// sent; e.g. with maxChunkSize 4096 and 1000 bytes read, a 1000-byte array goes
				// out.
				byte[] newBuf = new byte[c];
				Array.Copy(buf, 0, newBuf, 0, c);
				VoidHolder res = service.writeOutputStream(remoteRef.GetSessionId(), 
					remoteRef.refId(), newBuf);
				
				if(res.excDesc != null) 
					throw new IOException(res.excDesc.msg);
			}			
		}
	}
}
}
