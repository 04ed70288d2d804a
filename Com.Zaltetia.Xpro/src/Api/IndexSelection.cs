using System;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// Inclusive range of indices; -1 on both ends means nothing is selected.
    /// </summary>
    [ComVisible(true)]
    public class IndexSelection
    {
        private int beginIndex;

        private int endIndex;

        public IndexSelection()
        {
            beginIndex = -1;
            endIndex = -1;
        }

        /// <summary>
        /// A negative index leaves the selection empty, with -1 on both ends.
        /// </summary>
        public IndexSelection(int index)
        {
            if (index >= 0)
                SetSelectionInterval(index);
            else
            {
                beginIndex = -1;
                endIndex = -1;
            }
        }

        public IndexSelection(int beginIndex, int endIndex)
        {
            SetSelectionInterval(beginIndex, endIndex);
        }

        /// <summary>
        /// Sets the start and end index for the current selection.
        /// @param beginIndex first item
        /// @param endIndex last item
        /// </summary>
        [ComVisible(true)]
        public void SetSelectionInterval(int beginIndex, int endIndex)
        {
            // Rejects negatives, so -1 can only come from the constructors.
            if (beginIndex < 0 || endIndex < 0)
            {
                throw new System.ArgumentException("Indices must be positive");
            }
            else if (beginIndex > endIndex)
            {
                this.beginIndex = endIndex;
                this.endIndex = beginIndex;
            }
            else
            {
                this.beginIndex = beginIndex;
                this.endIndex = endIndex;
            }
        }

        [ComVisible(true)]
        public void SetSelectionInterval(int index)
        {
            SetSelectionInterval(index, index);
        }

        /// <summary>
        /// Returns the number of items currently selected.
        /// @return The selection count
        /// </summary>
        [ComVisible(true)]
        public int GetSelectionCount()
        {
            if (beginIndex == -1) return 0;
            // Both ends count, so 2 to 5 gives 4; one index gives 1.
            return endIndex - beginIndex + 1;
        }

        /// <summary>
        /// Returns the first selected index's position.
        /// @return The first selected index
        /// </summary>
        [ComVisible(true)]
        public int GetFirstIndex()
        {
            return beginIndex;
        }

        /// <summary>
        /// Returns the last selected index's position.
        /// @return The last selected index
        /// </summary>
        [ComVisible(true)]
        public int GetLastIndex()
        {
            return endIndex;
        }
    }
}
