namespace Com.Zaltetia.Xpro.Api.DesignTemplate
{
    using System.Runtime.InteropServices;
    /// <version>  1.9
    /// 
    /// 
    /// </version>
    [ComVisible(true)]
    public interface Template
    {
      /// <summary>  Returns the name of the template.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The name of the template
      /// 
      /// </returns>
      [ComVisible(true)]
      string GetName();


      /// <summary> Returns the id of the template.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The id of the template
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetId();

      /// <summary> Returns the styles of the template.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> An array with the styles of the plain text mailings
      /// 
      /// </returns>
      [ComVisible(true)]
      Style[] GetTextStyles();

      /// <summary> Returns the styles of the template.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> An array with the styles of the HTML mailings
      /// 
      /// </returns>
      [ComVisible(true)]
      Style[] GetHTMLStyles();
    }
}
