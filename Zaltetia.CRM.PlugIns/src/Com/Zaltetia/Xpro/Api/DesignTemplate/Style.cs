namespace Com.Zaltetia.Xpro.Api.DesignTemplate
{
    using System.Runtime.InteropServices;
    /// <version>  1.9
    /// 
    /// </version>
    [ComVisible(true)]
    public interface Style
    {
      /// <summary> Returns the ID of the template, to which the style belongs.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The ID of the template
      /// 
      /// </returns>
      [ComVisible(true)]
      int GetTemplateId();

		/// <summary>
		/// Together with GetTemplateId, the style name identifies the style within its template, as
		/// used by DesignCollectionManager.CreatePreviewImageStream.
		/// </summary>
		[ComVisible(true)]
      /// <summary> Returns the name of the style.
      /// 
      /// 
      /// 
      /// </summary>
      /// <returns> The name of the style
      /// 
      /// </returns>
      string GetStyleName();
    }
}
