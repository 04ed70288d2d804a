namespace Com.Zaltetia.Xpro.Api.DesignTemplate
{
    using System.Runtime.InteropServices;
    /// <version>  1.9
    /// 
    /// </version>
    [ComVisible(true)]
    public interface DesignCollection : BusinessObject
    {

      /// <summary>   Returns the name of the design collection (title)
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> name of the design collection
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetName();

      /// <summary> Returns the vendor of the design collection
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> the vendor
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetVendor();

      /// <summary> Returns the URL of the vendor
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The URL of the vendor
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetVendorURL();

      /// <summary> Returns the version of this design collection
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> version of the design collection
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetVersion();

      /// <summary> Returns the last modification date
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The last modification date
      /// 
      /// </returns>
      [ComVisible(true)]
      TDatetime GetLastModificationDate();

      /// <summary> Returns all templates of the design collection.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> An array with the templates
      /// 
      /// </returns>
      [ComVisible(true)]
      Template[] GetTemplates();
    }
}
