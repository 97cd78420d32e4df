/*
 * Holds the head, style, heading and footer text used to style a report, with a validity flag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Torvavo.Core.Reporting
{
	public interface IReportStyler
	{
		bool IsValid { get; }
 		string HeadTag { get; set; }
 		string StyleTag { get; set; }
 		string HeadingText { get; set; }
 		string FooterText { get; set; }
	}
}
