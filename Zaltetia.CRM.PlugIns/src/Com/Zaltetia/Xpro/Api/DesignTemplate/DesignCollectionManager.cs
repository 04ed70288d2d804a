namespace Com.Zaltetia.Xpro.Api.DesignTemplate
{
    using System.IO;
    using System.Runtime.InteropServices;
    using ListContext = Com.Zaltetia.Xpro.Api.List.ListContext;

    /// <version>  1.19
    /// 
    /// </version>
    [ComVisible(true)]
    public interface DesignCollectionManager : BOManager
    {
        /// <summary> Imports an ITC file into a list.
        /// 
        /// </summary>
        /// <param name="itcFile">the ITC file
        /// 
        /// </param>
        /// <param name="cxt">the list context
        /// 
        /// </param>
        /// <returns> the imported design collection
        /// 
        /// 
        /// </returns>
        [ComVisible(true)]
        DesignCollection ImportDesignCollection(Stream itcFile, ListContext cxt);

        /// <summary> Returns design collections of one list as business objects.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="listContext">
        /// 
        /// </param>
        /// <returns> BOResultSet
        /// 
        /// </returns>
        [ComVisible(true)]
        BOResultSet Select(ListContext listContext);

        /// <summary> Returns a preview image for a specific design template.
        /// 
        /// 
        /// 
        /// </summary>
        /// <param name="style">
        /// 
        /// </param>
        /// <returns> Stream
        /// 
        /// </returns>
        [ComVisible(true)]
        Stream CreatePreviewImageStream(Style style);
    }
}
