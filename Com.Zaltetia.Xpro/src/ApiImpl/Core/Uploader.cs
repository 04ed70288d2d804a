using System;
using System.IO;
using Com.Zaltetia.Xpro.Apiservice.Core;
namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
    internal class Uploader
    {
        /// <summary> Uploads the contents of an input stream in chunks to the server.
        /// If a remote error occurs, it is thrown immediately as an IOException.
        /// 
        /// </summary>
        /// <param name="remoteRef">reference to remote upload object
        /// </param>
        /// <param name="stream">instream to inport
        /// </param>
        /// <param name="maxChunkSize">maximum size for each chunk sent to server
        /// 
        /// </param>
        public static void  upload(RemoteRef remoteRef, System.IO.Stream stream, int maxChunkSize, bool explicitClose)
        {
            // Every call passes the same session id and ref id, so all chunks land on one remote
            // upload object, in the order they are sent.
            CoreServiceSoap service = ((CoreServiceSoap) remoteRef.getService("CoreService"));
            // keep reading in new chunks until the end of the input stream is reached

            byte[] chunk = new byte[maxChunkSize];
            while (true)
            {
                // read contents to be sent
                int readCount = stream.Read(chunk, 0, chunk.Length);

                // A zero count from Read is the only end-of-stream signal; a short but non-zero
                // read is an ordinary chunk and the loop goes on.
                if (readCount == 0)
                {
                    // end of inputstream

                    // send closing message
                    if (explicitClose)
                    {
                        // Without explicitClose the server object stays open after the last chunk,
                        // so the caller has to finish it some other way.
                        VoidHolder writeResult = service.closeOutputStream(remoteRef.GetSessionId(), remoteRef.refId());
                        if (writeResult.excDesc != null)
                            throw new System.IO.IOException(writeResult.excDesc.msg);
                    }
                    break;
                }

                // A full buffer goes out as is; since the server call happens before the next Read
                // overwrites it, the buffer needs no copy.
                if (chunk.Length == readCount)
                {
                    // standard size logic

                    // send the standard size chunk
                    VoidHolder writeResult = service.writeOutputStream(remoteRef.GetSessionId(), remoteRef.refId(), chunk);
                    if (writeResult.excDesc != null)
                        throw new System.IO.IOException(writeResult.excDesc.msg);
                }
                else
                {
                    // send chunk that is not of standard size

                    // create a chunk for exactly the read content
                    byte[] finalChunk = new byte[readCount];
                    // A short read gets trimmed into its own array so that bytes left over from
                    // the previous chunk are not sent. For example, 10 bytes read into a 4096-byte
                    // buffer gives a 10-byte array.
                    Array.Copy(chunk, 0, finalChunk, 0, readCount);

                    // send the chunk
                    VoidHolder writeResult = service.writeOutputStream(remoteRef.GetSessionId(), remoteRef.refId(), finalChunk);
                    if (writeResult.excDesc != null)
                        throw new System.IO.IOException(writeResult.excDesc.msg);
                }
            }
        }
    }
}
