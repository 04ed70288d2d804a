using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.Api
{
    /// <summary>
    /// <para>result set for iterating over businessObject objects.</para>
    /// </summary>
    [ComVisible(true)]
    public interface BOResultSet
    {
        /// <summary>
        /// <para>Gets the BusinessObject instance at the passed index.</para>
        /// </summary>
        /// <param name="index">the index</param>
        /// <returns><para>The BusinessObject instance at the passed index.</para></returns>
        [ComVisible(true)]
        BusinessObject Get(int index);

        /// <summary> 
        /// <para>Gets number of businessObjects of the result set.</para>
        /// </summary>
        /// <returns><para>Number of businessObjects.</para></returns>
        [ComVisible(true)]
        int Size();

        /// <summary>
        /// <para>Removes the businessObjects according to given selection.</para>
        /// </summary>
        /// <param name="selection">define the elements to be erased</param>
        /// <returns>
        /// <para>true if successfull, false otherwise</para>
        /// </returns>
        [ComVisible(true)]
        bool Remove(IndexSelection selection);

        /// <summary>
        /// Closes the result set.
        /// </summary>
        [ComVisible(true)]
        void Close();
    }
}
