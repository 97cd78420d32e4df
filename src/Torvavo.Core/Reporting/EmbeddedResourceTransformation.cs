/*
 * Applies a stylesheet embedded in the assembly to a difference. Each Transform call loads the
 * named resource through a new XmlTransformerFactory, flattens the difference to XML and returns
 * the transformer's text output, with no caching between calls.
 */
namespace Torvavo.Core.Reporting
{
    public class EmbeddedResourceTransformation : IReportTransformation
    {
        public EmbeddedResourceTransformation(string styleSheetName)
        {
            this.StyleSheetName = styleSheetName;
        }

        private string StyleSheetName { get; set; }

        public string Transform(IFlattenToXml difference)
        {
            XmlTransformerFactory factory = new XmlTransformerFactory();
            ITextTransformer transformer = factory.CreateFromResource(StyleSheetName);
            return transformer.Transform(difference.ToXml());
        }
    }
}
