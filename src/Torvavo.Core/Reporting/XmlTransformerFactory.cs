/*
 * Reads an XSLT stylesheet from this assembly's embedded resources and wraps it in an
 * XmlTransformer. The name must be the full manifest resource name; if the resource is missing,
 * the null stream makes StreamReader throw.
 */
namespace Torvavo.Core.Reporting
{
	using System.IO;
	using System.Reflection;

	public class XmlTransformerFactory 
	{
		public ITextTransformer CreateFromResource(string resourceName)
		{
			string xsltContent = ReadResource(resourceName);

			return new XmlTransformer(xsltContent);
		}

		private string ReadResource(string resourceName)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			using (StreamReader streamReader = new StreamReader(stream))
			{
				return streamReader.ReadToEnd();
			}
		}
	}
}
