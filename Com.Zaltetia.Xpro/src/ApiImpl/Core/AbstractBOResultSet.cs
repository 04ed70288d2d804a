using System;
using Com.Zaltetia.Xpro.Api;
using Com.Zaltetia.Xpro.ApiImpl.Util;

namespace Com.Zaltetia.Xpro.ApiImpl.Core
{
    /// <summary>
    /// Result set of business objects held on the server. Objects are cached in an IndexedBuffer
    /// (the first chunk comes with the select call); a miss fetches a page through fetchBOs, and
    /// Remove goes through removeBOs, whose result is the new size (negative: not supported).
    /// </summary>
    internal abstract class AbstractBOResultSet : RemoteObject, BOResultSet
    {
        protected readonly IndexedBuffer buffer = new IndexedBuffer();

        protected int size;

        /// <summary>Index of the last server fetch; a miss below it pages backwards.</summary>
        protected int lastAccessedIndex = -1;

        public AbstractBOResultSet(SessionContext sc, string remoteRefId, int size, BusinessObject[] firstChunk) : base(sc, remoteRefId)
        {
            this.size = size;
            if (firstChunk != null && firstChunk.Length > 0)
                buffer.setBuffer(0, (object[]) firstChunk);
        }

        protected abstract int removeBOs(TInteger[] indexRanges);

        protected abstract BusinessObject[] fetchBOs(int index, int direction);

        public BusinessObject Get(int index)
        {
            if (index < 0 || index >= size)
                throw new IndexOutOfRangeException("Index: " + index + ", Size: " + size);
            try {
                return (BusinessObject) buffer.getObject(index);
            } catch (IndexOutOfRangeException) {
            }
            try {
                if (index >= lastAccessedIndex) {
                    buffer.setBuffer(index, (object[]) fetchBOs(index, 1));
                } else {
                    BusinessObject[] bos = fetchBOs(index, -1);
                    buffer.setBuffer(index - bos.Length + 1, (object[]) bos);
                }
                lastAccessedIndex = index;
            } catch (System.Web.Services.Protocols.SoapException ex) {
                _notify(ex);
            }
            try {
                return (BusinessObject) buffer.getObject(index);
            } catch (IndexOutOfRangeException ex) {
                throw new APIException("object " + index + " not delivered by server", ex);
            }
        }

        public int Size()
        {
            return size;
        }

        public bool Remove(IndexSelection selection)
        {
            SelectionUtils.checkIndex(selection, size);
            try {
                int newSize = removeBOs(SelectionUtils.convertToArray(selection));
                if (newSize < 0)
                    return false;
                size = newSize;
                buffer.clear();
                lastAccessedIndex = -1;
                return true;
            } catch (System.Web.Services.Protocols.SoapException ex) {
                _notify(ex);
                return false;
            }
        }

        public void Close()
        {
            _release(true);
        }
    }
}
