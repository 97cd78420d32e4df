/*
 * Supplies the built-in Vanilla report style by writing a CSS template with $(Name) placeholders
 * and then substituting a fixed value for each one. StringBuilder.Replace changes every occurrence
 * across the whole text, so a value used by several rules is set in one place. The finished
 * stylesheet goes to StyleTag, while HeadTag, HeadingText and FooterText stay null and IsValid is
 * always true.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.Text;
    public class DefaultReportStyler : IReportStyler
    {
        public DefaultReportStyler()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("html,body,div,h1,h2,h3,h4,h5,h6,p,img,dl,dt,dd,ol,ul,li,table,caption,tbody,tfoot,thead,tr,th,td,form,fieldset,embed,object,applet { margin: 0; padding: 0; border: 0; }");
            // The Replace calls below fill the placeholders in these lines; a placeholder with no
            // matching Replace would reach the output as literal text.
            sb.AppendLine("html, body { background-color:$(BackgroundColour); }");
            sb.AppendLine("body { color:$(TextColour); font-family:$(FontFamily); font-size:$(FontSize); }");

            sb.AppendLine("header { padding: 2em; }");
            sb.AppendLine("article > header { padding: 0; }");
            sb.AppendLine("article > header { margin: 0; }");
            // Rounds only the top corners of each article, with WebKit and Mozilla prefixed forms
            // beside the standard properties; all six uses of $(BorderRadius) become 8px.
            sb.AppendLine("article { background-color: $(ArticleBackgroundColour); margin: 2em; padding: 1em; -webkit-border-top-left-radius: $(BorderRadius); -webkit-border-top-right-radius: $(BorderRadius); -moz-border-radius-topleft: $(BorderRadius); -moz-border-radius-topright: $(BorderRadius); border-top-left-radius: $(BorderRadius); border-top-right-radius: $(BorderRadius); }");
            sb.AppendLine("table { background-color: $(TableBackgroundColour); border-collapse:collapse; border-width:0; empty-cells:show; font-size:1em; margin:0 0 1em; padding:0; width: 100%; }");
            // $(BorderColour) appears here and in the footer rule, so both become #eee after
            // substitution.
            sb.AppendLine("th, td { background-color:inherit; border: 1px solid $(BorderColour); padding:6px 12px; text-align:left; vertical-align:top; }");
            sb.AppendLine("td > p:last-child { margin:0; }");
            sb.AppendLine(".even { background-color: $(ZebraStripeColour); }");
            sb.AppendLine("caption { display: none; }");
            sb.AppendLine("code { font-family: $(CodeFontFamily); }");
            sb.AppendLine("a:link { color: $(LinkColour); text-decoration: none; }");
            sb.AppendLine("a:visited { color: $(LinkColour); }");
            sb.AppendLine("a:hover { text-decoration:underline; }");
            sb.AppendLine("a:active { text-decoration:underline; }");
            // .toggle floats right at a slightly smaller size.
            sb.AppendLine(".toggle { float: right; font-size: 0.85em; }");
            sb.AppendLine("footer { border-top: 1px solid $(BorderColour); background-color: $(BackgroundColour); padding: 2em;  }");
            sb.AppendLine("footer > p { padding: 1em 0; text-align: center; }");
            sb.AppendLine("ul, li { display: inline; margin-right: 0.5em; }");
            sb.AppendLine("li:first-child { border-left: none; }");
            sb.AppendLine("nav { margin: 0; }");
            sb.AppendLine("section { padding: 0 2em; }");

            // Replacement runs only after every rule is appended, so each Replace reaches all
            // lines; a line appended after these calls would keep its placeholders unfilled.
            sb.Replace("$(BackgroundColour)", "#fff");
            sb.Replace("$(ArticleBackgroundColour)", "#f2f2f2");
            // The value brings its own !important and trailing semicolon, and both land after
            // font-family inside the body rule.
            sb.Replace("$(FontFamily)", "\"HelveticaNeue-Light\",\"Helvetica Neue Light\",\"Helvetica Neue\",sans-serif !important;");
            sb.Replace("$(CodeFontFamily)", "consolas, courier, monospace");
            sb.Replace("$(FontSize)", "1em");
            sb.Replace("$(TextColour)", "#333");
            sb.Replace("$(LinkColour)", "#0088CC");
            sb.Replace("$(BorderColour)", "#eee");
            sb.Replace("$(TableBackgroundColour)", "#fff");
            sb.Replace("$(ZebraStripeColour)", "#f9f9f9");
            sb.Replace("$(BorderRadius)", "8px");

            this.StyleTag = sb.ToString();
        }

        public string HeadTag { get; set; }
        public string StyleTag { get; set; }
        public string HeadingText { get; set; }
        public string FooterText { get; set; }

        public bool IsValid
        {
            get
            {
                return true;
            }
        }
    }
}
