using System;
using Com.Zaltetia.Xpro.Apiservice.Mailing5;
using Com.Zaltetia.Xpro.Apiservice.List;
using Com.Zaltetia.Xpro.Api.Util;
using System.Collections;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Util
{
	/// <summary>
	/// Some useful methods to handle collections.
	/// </summary>
	internal class Utils {

        [ComVisibleAttribute(true)]
		public static int[] toIntArray(IList list) {
			// Each element must be a boxed int; the unboxing cast throws InvalidCastException for
			// any other type, including long.
			int size = list.Count;
			int[] result = new int[size];
			for (int i = 0; i < size; i++) {
				result[i] = (int) list[i];
			}
			return result;
		}
		
        /// <summary>
        /// Create a new array with the specified count - basically the same as the Arrays.copyOf method
        /// </summary>
        [ComVisibleAttribute(true)]
        public static int[] trimEnd(int[] ia, int count) 
        {
            // count must not exceed ia.Length or Array.Copy throws; a count of 0 gives an empty
            // array.
            int[] newArray = new int[count];
            Array.Copy(ia, 0, newArray, 0, count);
            return newArray;
        }
	}
}
