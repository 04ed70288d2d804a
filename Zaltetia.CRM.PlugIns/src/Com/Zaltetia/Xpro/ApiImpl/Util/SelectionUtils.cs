/*
 * Converts an IndexSelection into the TInteger pair [first, last + 1], or an empty array when
 * nothing is selected, and checks a selection against a size. For selection 3..5 the array is [3,
 * 6], checkIndex with size 6 passes, and size 5 throws.
 */
using System;
using Com.Zaltetia.Xpro.Api;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.Util
{
	internal class SelectionUtils {
        
		[ComVisibleAttribute(true)]
		public static TInteger[] convertToArray(IndexSelection selection)
		{
			if(selection.GetFirstIndex() == -1)
				return new TInteger[0];
			
			TInteger[] returnArray = new TInteger[2];
			returnArray[0]=new TInteger();
			returnArray[0].value=selection.GetFirstIndex();
			returnArray[1]=new TInteger();
			returnArray[1].value=selection.GetLastIndex()+1;
			return returnArray;
		}

		[ComVisibleAttribute(true)]
		public static void checkIndex(IndexSelection selection, int size) 
		{
            if (selection.GetLastIndex() >= size)
                throw new System.IndexOutOfRangeException("last index in IndexSelection too great: " + selection.GetLastIndex());
		}
	}
}
