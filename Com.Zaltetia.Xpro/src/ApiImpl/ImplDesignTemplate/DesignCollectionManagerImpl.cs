/*
 * Manages design collections through the design template SOAP service: importing an ITC stream,
 * selecting result sets, fetching and removing single collections, and opening preview image
 * streams. Each server call gets a fresh context from sc.createCxt(). A SoapException is passed to
 * sc.notify, and if that returns, the method returns null or false. Result sets are
 * DelegateBOResultSet objects that receive this manager as their delegate, and fetchBOs and
 * removeBOs act on the result set's own RemoteRef. DesignCollectionImpl wraps each
 * DesignCollectionInformationData the service returns.
 */
using System.IO;
using System.Web.Services.Protocols;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.Api.DesignTemplate;
using Com.Zaltetia.Xpro.Api.List;
using Com.Zaltetia.Xpro.ApiImpl.Core;
using Com.Zaltetia.Xpro.Apiservice.DesignTemplate;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDesignTemplate
{
    /// <summary>
    /// Design collection manager over the design template service. An import uploads the ITC file
    /// through the core service's output stream, then has the server import it.
    /// </summary>
    internal class DesignCollectionManagerImpl : DesignCollectionManager, BOManager, BOResultSetDelegate
    {
        /// <summary>
        /// Session used to create call contexts and remote refs, and to report SOAP errors; it is
        /// also handed on to every DesignCollectionImpl created here.
        /// </summary>
        protected SessionContext sc;

        protected DesignTemplateServiceSoap service;

        public DesignCollectionManagerImpl(SessionContext sc)
        {
            this.sc = sc;
            // Looked up once by name and cast, so a session that maps "DesignTemplateService" to
            // another type makes the constructor throw InvalidCastException.
            service = (DesignTemplateServiceSoap) sc.getService("DesignTemplateService");
        }

        /// <summary>A failed import gives an APIException naming the error type and the server's messages.</summary>
        public DesignCollection ImportDesignCollection(Stream itcFile, ListContext cxt)
        {
            // Declared outside the try so the finally block can release the upload reference
            // whether the import returns, throws APIException or fails with a SoapException.
            RemoteRef upload = null;
            try {
                // The server first opens an upload slot and answers with its remote reference id
                // and the largest chunk size it accepts.
                UploadData up = service.createITCUpload(sc.createCxt());
                upload = sc.createRemoteRef(up.remoteRefId);
                // The ITC data is sent in chunks of at most up.maxChunkSize; the import call below
                // may only run after the upload has finished.
                Uploader.upload(upload, itcFile, up.maxChunkSize, false);
                ErrorsAndWarnings res = service.importITC(sc.createCxt(), upload.refId(), cxt.GetId());
                // A null returnValue marks a failed import; the fatal and error message arrays are
                // joined with missing arrays treated as empty, so the message still builds when
                // the server sends only one kind.
                if (res.returnValue == null)
                    throw new APIException("design collection import failed (" + (ErrorType) res.type + "): "
                        + string.Join("; ", res.fatal ?? new string[0]) + " " + string.Join("; ", res.error ?? new string[0]));
                return new DesignCollectionImpl(sc, res.returnValue);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            } finally {
                // The upload is null only if the failure happened before createRemoteRef returned,
                // and then there is nothing to release.
                if (upload != null)
                    upload.release(false);
            }
        }

        public BOResultSet Select(ListContext listContext)
        {
            return select(listContext.GetId());
        }

        public Stream CreatePreviewImageStream(Style style)
        {
            try {
                // The server creates the image stream for the style's template id and style name;
                // the returned id becomes a RemoteRef that RemoteInputStream reads from.
                return new RemoteInputStream(sc.createRemoteRef(service.createPreviewImageStream(sc.createCxt(), style.GetTemplateId(), style.GetStyleName())));
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        /// <summary>An unknown id gives a DataException.</summary>
        public BusinessObject Get(int id)
        {
            try {
                DesignCollectionInformationData data = service.get(sc.createCxt(), id);
                // DataException is not a SoapException, so it is not caught below and reaches the
                // caller.
                if (data == null)
                    throw new DataException(id);
                return new DesignCollectionImpl(sc, data);
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        public bool Remove(int id)
        {
            try {
                // The server's boolean is returned as it stands; false also results when a
                // SoapException is notified and notify returns.
                return service.remove(sc.createCxt(), id);
            } catch (SoapException e) {
                sc.notify(e);
                return false;
            }
        }

        /// <summary>List context id 0 selects the design collections of all lists.</summary>
        public BOResultSet SelectAll()
        {
            return select(0);
        }

        /// <summary>
        /// The service's select call returns the remote result set id, the total size and a first
        /// chunk of data; the chunk is converted here so the result set can serve its first indexes
        /// without another server call.
        /// </summary>
        protected BOResultSet select(int listContextId)
        {
            try {
                ResultSetData res = service.select(sc.createCxt(), listContextId);
                return new DelegateBOResultSet(sc, this, res.remoteRefId, res.size, DesignCollectionImpl.convert(sc, res.data));
            } catch (SoapException e) {
                sc.notify(e);
                return null;
            }
        }

        /// <summary>
        /// Unlike the other service calls here, this one has no SoapException handler, so such an
        /// exception reaches the caller; the context comes from the result set's RemoteRef rather
        /// than from the session.
        /// </summary>
        public BusinessObject[] fetchBOs(RemoteRef resultSetRef, int index, int direction)
        {
            return DesignCollectionImpl.convert(sc, service.fetch(resultSetRef.createCxt(), resultSetRef.refId(), index, direction));
        }

        /// <summary>
        /// Passes the index ranges to the server and returns its answer unchanged.
        /// </summary>
        public int removeBOs(RemoteRef resultSetRef, TInteger[] indexRanges)
        {
            return service.removeSelection(resultSetRef.createCxt(), resultSetRef.refId(), indexRanges);
        }
    }

    /// <summary>An imported design collection; it has no attributes that can be changed.</summary>
    internal class DesignCollectionImpl : DesignCollection, BusinessObject
    {
        /// <summary>
        /// Kept so Reload can look up the service and create a call context.
        /// </summary>
        protected SessionContext sc;

        /// <summary>
        /// Replaced as a whole by Reload; all getters read from it.
        /// </summary>
        protected DesignCollectionInformationData data;

        public DesignCollectionImpl(SessionContext sc, DesignCollectionInformationData data)
        {
            this.sc = sc;
            this.data = data;
        }

        public int GetId() { return data.id; }

        public string GetName() { return TConvert.convert(data.name); }

        public string GetVendor() { return TConvert.convert(data.vendor); }

        public string GetVendorURL() { return TConvert.convert(data.vendor_url); }

        public string GetVersion() { return TConvert.convert(data.version); }

        public TDatetime GetLastModificationDate() { return data.last_save_date; }

        public Template[] GetTemplates()
        {
            // A null template array is read as zero templates, so an empty array is returned
            // instead of null.
            int n = data.templates == null ? 0 : data.templates.Length;
            Template[] res = new Template[n];
            for (int i = 0; i < n; i++)
                res[i] = TemplateImpl.convert(data.templates[i]);
            return res;
        }

        /// <summary>Nothing of a design collection can be changed, so there is nothing to send.</summary>
        public void CommitUpdate()
        {
        }

        public void Reload()
        {
            try {
                // The service is fetched from the session on every reload because this class keeps
                // no service field.
                data = ((DesignTemplateServiceSoap) sc.getService("DesignTemplateService")).get(sc.createCxt(), data.id);
                if (data == null)
                    throw new DataException("design collection deleted");
            } catch (SoapException e) {
                sc.notify(e);
            }
        }

        public static BusinessObject[] convert(SessionContext sc, DesignCollectionInformationData[] data)
        {
            // A null array becomes an empty array; null elements stay null at the same index, so
            // positions match the server's data.
            if (data == null)
                return new BusinessObject[0];
            BusinessObject[] res = new BusinessObject[data.Length];
            for (int i = 0; i < res.Length; i++)
                if (data[i] != null)
                    res[i] = new DesignCollectionImpl(sc, data[i]);
            return res;
        }
    }
}
