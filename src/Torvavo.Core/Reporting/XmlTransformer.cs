/*
 * Applies an XSLT stylesheet to an XML string and returns the transformed text. Every Transform
 * call reloads and recompiles the stylesheet. The output is indented with four spaces and has no
 * XML declaration.
 */
using System;
using System.Text;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Xml;

namespace Torvavo.Core.Reporting
{
	public class XmlTransformer : ITextTransformer
	{
		public XmlTransformer(string xsltContent)
		{
			XsltContent = xsltContent;
		}

		public string Transform(string xmlContent)
		{
			string result = string.Empty;

			try
			{
				var xml = new XPathDocument(new StringReader(xmlContent));

				// create a compiled xslt transform
				XslCompiledTransform xslt = new XslCompiledTransform();
				using (XmlTextReader reader = new XmlTextReader(new StringReader(XsltContent)))
				{
					xslt.Load(reader);

					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Encoding = Encoding.UTF8;
					settings.Indent = true;
					settings.IndentChars = "    ";
					settings.OmitXmlDeclaration = true;
					// Fragment conformance lets the result hold several top-level elements or
					// plain text.
					settings.ConformanceLevel = ConformanceLevel.Fragment;

					using (StringWriter writer = new StringWriter())
					using (XmlWriter output = XmlWriter.Create(writer, settings))
					{
						xslt.Transform(xml, null, output);
						output.Flush();
						result = writer.ToString();
					}
				}

			}
			catch (XmlException ex)
			{
				// XML parsing errors are not thrown. The result is the exception text, a newline
				// and then the original input, so callers can tell a failure only by the content.
				// Other exception types propagate.
				result = ex.ToString() + Environment.NewLine + xmlContent;
			}

			return result;
		}

		private string XsltContent
		{
			get;
			set;
		}
	}
}
