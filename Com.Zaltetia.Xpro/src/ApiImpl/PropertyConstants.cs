using System.Linq;

namespace Com.Zaltetia.Xpro.ApiImpl
{
    /// <summary>
    /// Keys of session properties that the server reads; the texts are matched as given and must
    /// not change.
    /// </summary>
    internal class PropertyConstants 
    {
         // the property for 'api.session.heartbeat'
         // <p>
         // The value represents the time in secondes until the session must be be active after last heartbeat;
         // -1 is unlimited
         
          public const string HEARTBEAT_IN_SEC = "api.session.heartbeat";

         // the property for 'api.session.maxReleasedRefs'
         // <p>
         // The value represents the number of released objects that are cached on the server side to reduce
         // requests between client and server. <br>
         // The default value is -1: means no caching for released objects.
         
          public const string MAX_RELEASED_REFS = "api.session.maxReleasedRefs";

         // the property for 'api.batchChannel.chunkSize'
         // <p>
         // This value represents the chunk size of bytes to send back from server to client per package.
         
          public const string BATCH_CHANNEL_CHUNK_SIZE = "api.batchChannel.chunkSize";
    }
}
