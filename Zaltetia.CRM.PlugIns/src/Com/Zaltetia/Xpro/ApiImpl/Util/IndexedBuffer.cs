using System;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Api.Util;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Util
{
	/// <summary>A buffer that stores an Array and the starting index.
	/// 
	/// <p>It's purpose is to take generic requests and fill the request into the buffer.
	/// This buffer is filled with a array of objects x at position i
	/// and is able to return - for a given index j - the given localized object.
	/// This buffer has only a fixed number of objects stored .
	/// 
	/// <p>This is a helper class for fetching N objects within one call.
	/// </summary>
	internal class IndexedBuffer
	{
		/// <summary>The buffered objects, starting at <code>beginIndex</code>.</summary>
		protected object[] fetchObjects = null;
		/// <summary>
		/// beginIndex and endIndex bound an inclusive range. The empty state uses beginIndex
		/// Int32.MaxValue and endIndex -1, so no index passes the range check.
		/// </summary>
		protected int beginIndex;
		protected int endIndex;

		/// <summary>Returns the buffered object at the given index.</summary>
		/// <exception cref="System.IndexOutOfRangeException">if the index is not in the buffer.</exception>
		[ComVisible(true)]
		public object getObject(int index)
		{
			// Both ends are inclusive. For example, with beginIndex 10 and 5 objects, indices 10
			// to 14 are valid and index 12 maps to slot 2.
			if (index < beginIndex || index > endIndex)
			{
				throw new System.IndexOutOfRangeException();
			}
			return fetchObjects[index - beginIndex];
		}

		/// <summary>Use case: remoteBuffer.setBuffer(remoteObjects)</summary>
		[ComVisible(true)]
		public void  setBuffer(int beginIndex, object[] fetchObjects)
		{
			// The array is stored, not copied, so later changes to it by the caller show through
			// the buffer.
			this.beginIndex = beginIndex;
			this.fetchObjects = fetchObjects;
			// An empty array gives endIndex = beginIndex - 1, which leaves the buffer empty. A
			// null array throws here after beginIndex and fetchObjects have already been changed.
			this.endIndex = beginIndex + fetchObjects.Length - 1;
		}

		/// <summary>Use case: localBuffer.setBuffer(remoteObject) sets the current index with last fetchObject</summary>
		/// <param name="index">the object should be stored and returned for requests (all getX-requests, and special the requested item)</param>
		/// <param name="fetchObject">the object to store</param>
		[ComVisible(true)]
		public void  setBuffer(int index, object fetchObject)
		{
			// An index outside the buffered range is ignored silently; this overload never grows
			// the buffer.
			if (index < beginIndex || index > endIndex)
			{
				return ;
			}
			fetchObjects[index - beginIndex] = fetchObject;
		}

		[ComVisible(true)]
		public void  clear()
		{
			// Restores the same empty state as the constructor.
			this.beginIndex = System.Int32.MaxValue;
			this.fetchObjects = null;
			this.endIndex = - 1;
		}
		public IndexedBuffer()
		{
			this.beginIndex = System.Int32.MaxValue;
			this.endIndex = - 1;
		}
	}
}
