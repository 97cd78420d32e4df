/*
 * Supplies the fixed Blue report style. The constructor assembles a complete CSS stylesheet line
 * by line and stores it in StyleTag, leaving HeadTag, HeadingText and FooterText null.
 * DefaultStyleRepository registers an instance under the name Blue and also returns it for unknown
 * style names. IsValid is always true, whatever the properties hold.
 */
namespace Torvavo.Core.Reporting
{
    using System.Text;
    public class ClassicReportStyler : IReportStyler
    {
        public ClassicReportStyler()
        {
            StringBuilder sb = new StringBuilder();
            // Reset rule: zeroes margin, padding and border on common elements so the later rules
            // start from nothing.
            sb.AppendLine("html,body,div,h1,h2,h3,h4,h5,h6,p,img,dl,dt,dd,ol,ul,li,table,caption,tbody,tfoot,thead,tr,th,td,form,fieldset,embed,object,applet { margin: 0; padding: 0; border: 0; }");
            sb.AppendLine("html, body { background-color:#fff; }");
            sb.AppendLine("body { font-family:helvetica,arial,sans-serif; font-size:13px; color:#333; }");
            sb.AppendLine("header { margin-bottom: 0; }");
            // The page heading group gets a dark blue band with white text; section paragraphs and
            // nav get a lighter blue band.
            sb.AppendLine("header > hgroup { background-color: #3c8dc5; color:#fff; padding: 1em; }");            
            sb.AppendLine("section > p, nav { padding: 1em; color: #fff; background-color: #6fb7e9}");
            sb.AppendLine("section, nav { margin-bottom: 2em; }");
            sb.AppendLine("article { padding: 1em; }");
            sb.AppendLine("table { border-collapse:collapse; border-width:0; empty-cells:show; font-size:1em; margin:0 0 1em; padding:0; width: 100%; }");
            // Every table cell gets a light grey border and inherits its row's background, which
            // lets the .even rule stripe alternate rows.
            sb.AppendLine("th, td { border: 1px solid #ccc; padding:6px 12px; text-align:left; vertical-align:top; background-color:inherit; }");
            sb.AppendLine("th { background-color: #b2d1e5; }");
            sb.AppendLine("td > p:last-child { margin:0; }");
            sb.AppendLine(".even { background-color: #e9f2f9; }");
            // Captions stay in the markup but are not displayed.
            sb.AppendLine("caption { display: none; }");
            sb.AppendLine("code { font-family: consolas, courier, monospace; }");
            sb.AppendLine("a:link { color: #3c8dc5; text-decoration: none; }");
            sb.AppendLine("a:visited { color: #3c8dc5; }");
            sb.AppendLine("a:hover { text-decoration:underline; }");
            sb.AppendLine("a:active { text-decoration:underline; }");
            sb.AppendLine("footer > p { text-align: center; }");
            sb.AppendLine("footer { border-top: 1px solid #ccc; background-color: #eee; padding: 0 1em 2em 0; }");
            sb.AppendLine("nav { margin: 0; }");
            sb.AppendLine("nav a:link, nav a:visited { color: #fff; }");
            // Lists and their items are laid out inline, so navigation links sit on one line
            // separated by right margins.
            sb.AppendLine("ul, li { display: inline; margin-right: 0.5em; }");
            // Nav inside the footer takes the footer's grey background, so its links use blue
            // instead of the white used in other nav.
            sb.AppendLine("footer > nav { background-color: #eee; color: #3c8dc5; }");
            sb.AppendLine("footer > nav a:link, footer > nav a:visited { color: #3c8dc5; }");
            sb.AppendLine(".kw { color: #00f; margin-right: 0.5em; }");
            sb.AppendLine(".tn { color: #2b91af; padding-right: 1em; }");
            sb.AppendLine(".punc { color: black; }");
            sb.AppendLine(".ident { color: black; }");
            // The stylesheet is built once per instance; the setter can replace it afterwards.
            this.StyleTag = sb.ToString();
        }       

        public string HeadTag { get; set; }
        public string StyleTag { get; set; }
        public string HeadingText { get; set; }
        public string FooterText { get; set; }


        /// <summary>
        /// Valid unconditionally, unlike FileBasedReportStyler, which needs at least one non-empty
        /// part.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return true;
            }
        }
    }
}
