/*
 * Holds a template id and a style name, both fixed at construction; CreatePreviewImageStream
 * passes both to the server to select the preview image.
 */
using Com.Zaltetia.Xpro.Api.DesignTemplate;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDesignTemplate
{
    /// <summary>A named style of a design template.</summary>
    internal class StyleImpl : Style
    {
        private readonly int templateId;
        private readonly string styleName;

        public StyleImpl(int templateId, string styleName)
        {
            this.templateId = templateId;
            this.styleName = styleName;
        }

        public int GetTemplateId() { return templateId; }

        public string GetStyleName() { return styleName; }
    }
}
