/*
 * Wraps a template information record and exposes its name, id and style strings through
 * COM-visible methods. Each style call builds a new array of style objects, tagging every style
 * string with the template's id.
 */
using Com.Zaltetia.Xpro.Api.DesignTemplate;
using Com.Zaltetia.Xpro.Apiservice.DesignTemplate;
using System.Runtime.InteropServices;

namespace Com.Zaltetia.Xpro.ApiImpl.ImplDesignTemplate
{
    internal class TemplateImpl : Template
    {
        private TemplateInformationData data;

        public TemplateImpl(TemplateInformationData data)
        {
            this.data = data;
        }

        [ComVisible(true)]
        public Style[] GetHTMLStyles()
        {
            string[] html_styles = data.html_styles;
            // The result matches the source length, so an empty style list gives an empty array.
            Style[] result = new Style[html_styles.Length];

            for (int i = 0; i < html_styles.Length; i++)
                result[i] = new StyleImpl(GetId(), html_styles[i]);

            return result;
        }

        [ComVisible(true)]
        public string GetName()
        {
            return data.name;
        }

        [ComVisible(true)]
        public Style[] GetTextStyles()
        {
            string[] text_styles = data.text_styles;
            Style[] result = new Style[text_styles.Length];

            for (int i = 0; i < text_styles.Length; i++)
                result[i] = new StyleImpl(GetId(), text_styles[i]);

            return result;
        }

        [ComVisible(true)]
        public int GetId()
        {
            return data.id;
        }

        /// <summary>
        /// Static factory that wraps a record as a Template.
        /// </summary>
        [ComVisible(true)]
        public static Template convert(TemplateInformationData data)
        {
            return new TemplateImpl(data);
        }
    }
}
