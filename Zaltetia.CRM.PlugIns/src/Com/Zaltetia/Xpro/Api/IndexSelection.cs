using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>Encapsulates a consecutive index selection.</summary>
    [ComVisibleAttribute(true)]
    public class IndexSelection
    {
        /// <summary>
        /// The value -1 in both fields marks an empty selection. Otherwise beginIndex &lt;=
        /// endIndex and both are 0 or greater.
        /// </summary>
        private int beginIndex;
        private int endIndex;

        /// <summary>Creates an empty selection. This method can be convenient if the model of the swt table uses <code>clear</code> and
        /// <code>remove</code> to alter the number of displayed entries and uses <code>reset</code> to pass the new "marks".
        /// </summary>
        public IndexSelection()
        {
            this.beginIndex = -1;
            this.endIndex = -1;
        }

        /// <summary>Calls <code>setSelectionInterval(index, index)</code>.</summary>
        public IndexSelection(int index)
        {
            // A negative index throws ArgumentException from the constructor.
            SetSelectionInterval(index, index);
        }

        /// <summary>Calls <code>setSelectionInterval(index0, index1)</code>.</summary>
        public IndexSelection(int beginIndex, int endIndex)
        {
            SetSelectionInterval(beginIndex, endIndex);
        }

        /// <summary>Selects the interval of consecutive indices.</summary>
        /// <param name="beginIndex">first selected index (inclusive).</param>
        /// <param name="endIndex">last selected index (inclusive).</param>
        /// <exception cref="ArgumentException">if <code>beginIndex</code> or <code>endIndex</code> is negative.</exception>
        [ComVisibleAttribute(true)]
        public void SetSelectionInterval(int beginIndex, int endIndex)
        {
            // Zero is accepted despite the message, so only negative values are rejected.
            if (beginIndex < 0 || endIndex < 0) {
                throw new System.ArgumentException("Indices must be positive");
            } else if (beginIndex > endIndex) {
                // Reversed bounds are swapped, so (5, 2) selects 2..5.
                this.beginIndex = endIndex;
                this.endIndex = beginIndex;
            }
            else {
                this.beginIndex = beginIndex;
                this.endIndex = endIndex;
            }
        }

        /// <summary>Calls <code>SetSelectionInterval(index, index)</code>.</summary>
        [ComVisibleAttribute(true)]
        public void SetSelectionInterval(int index)
        {
            SetSelectionInterval(index, index);
        }

        /// <summary>Retrieves the number of selected items.</summary>
        [ComVisibleAttribute(true)]
        public int GetSelectionCount()
        {
            // Emptiness is tested only on beginIndex; the setters keep both fields at -1 together.
            if (this.beginIndex == -1) {
                return 0;
            } 
            // Both ends are inclusive, so 2..5 gives 4.
            return ((this.endIndex - this.beginIndex) + 1);
        }

        /// <summary>Retrieves the lowest index of selected items.</summary>
        /// <returns>the lowest selected index. Returns -1 if <code>SelectionCount</code> returns 0.</returns>
        [ComVisibleAttribute(true)]
        public int GetFirstIndex()
        {
            return this.beginIndex;
        }

        /// <summary>Retrieves the highest index of selected items.</summary>
        /// <returns>the highest selected index. Returns -1 if <code>SelectionCount</code> returns 0.</returns>
        [ComVisibleAttribute(true)]
        public int GetLastIndex()
        {
            return this.endIndex;
        }
    }
}
