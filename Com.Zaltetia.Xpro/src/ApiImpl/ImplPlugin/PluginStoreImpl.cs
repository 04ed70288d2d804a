/*
 * Stores and reads streamed items in the remote plugin service, keyed by a secret id and a key.
 * Put opens an upload on the service and sends the stream in chunks of at most the size the
 * service allows, through a remote reference. It then commits the upload and always releases the
 * reference. Get turns the reference id from the service into a stream the caller reads from. On a
 * SOAP fault each method calls the session's notify and returns false, null or nothing.
 */
using System.IO;
using Com.Zaltetia.Xpro.Api.Plugin;
using Com.Zaltetia.Xpro.Apiservice.Plugin;
using Com.Zaltetia.Xpro.ApiImpl.Core;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplPlugin {

    // Implementation of PluginStore
    internal class PluginStoreImpl : PluginStore {
        protected SessionContext sc;
        protected PluginServiceSoap service;

        // Constructor
        public PluginStoreImpl(SessionContext sc) {
            this.sc = sc;
            this.service = (PluginServiceSoap)sc.getService("PluginService");
        }

        // Put an item to the store
        public bool Put(string secretId, string key, Stream s) {
            // Starts null so that the finally block releases only a reference that was actually
            // created.
            RemoteRef rrStream = null;
            try {
                PluginServiceSoap.UploadData upload = service.upload(sc.GetSessionId(), secretId, key);
                rrStream = sc.createRemoteRef(upload.remoteRefId);
                try {
                    Uploader.upload(rrStream, s, upload.maxChunkSize, false);
                    return service.commitUpload(sc.GetSessionId(), rrStream.refId());
                } catch (IOException) {
                    return false;
                }
            } catch (System.Web.Services.Protocols.SoapException e) {
                sc.notify(e);
                return false;
            } finally {
                // Runs after commitUpload has produced the return value, so the reference is
                // released only once the commit is done.
                if (rrStream != null)
                    rrStream.release(false);
            }
        }

        // Retrieve an item from the store
        public Stream Get(string secretId, string key) {
            try {
                return new RemoteInputStream(sc.createRemoteRef(
                    service.getInputStream(sc.GetSessionId(), secretId, key)));
            } catch (System.Web.Services.Protocols.SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        // Retrieve all keys for a particular secret
        public string[] GetKeys(string secretId) {
            try {
                // Returns null after a fault, which callers must tell apart from an empty key
                // array.
                return service.get(sc.GetSessionId(), secretId);
            } catch (System.Web.Services.Protocols.SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        // Remove an item
        public void Remove(string secretId, string key) {
            try {
                service.remove(sc.GetSessionId(), secretId, key);
            } catch (System.Web.Services.Protocols.SoapException e) {
                sc.notify(e);
            }
        }

        // Remove all items for a particular secret
        public void RemoveAll(string secretId) {
            try {
                service.removeAll(sc.GetSessionId(), secretId);
            } catch (System.Web.Services.Protocols.SoapException e) {
                sc.notify(e);
            }
        }
    }

}
