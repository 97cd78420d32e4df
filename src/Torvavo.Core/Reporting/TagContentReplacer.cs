namespace Torvavo.Core.Reporting
{
	using System.Text;

    /// <summary>
    /// Replaces the body of the first element with the given tag name, keeping that element's
    /// attributes. A self-closing tag is expanded to an opening and a closing tag.
    /// </summary>
    public class TagContentReplacer
    {
        public TagContentReplacer(string tagName)
        {
            // There is no closing '>' because the opening tag may carry attributes.
            this.StartTag = string.Format("<{0}", tagName);
            this.EndTag = string.Format("</{0}>", tagName);
        }

        private string StartTag { get; set; }
        private string EndTag { get; set; }

        public string ReplaceWith(string wholeContent, string newTagContent)
        {
            var wholeContentResult = wholeContent; // return content unmodified by default

            // The search is ordinal, so it can also match a longer tag that begins with the same
            // name, for example "<header" for "head".
            var start = wholeContent.IndexOf(this.StartTag);
            if (start != -1)
            {
				// find </tag>
				var end = wholeContent.IndexOf(this.EndTag, start);
                string tagDeclaration = this.StartTag;

                // Without a closing tag the element is treated as self-closing. The attributes
                // before "/>" are kept, and the text after "/>" is appended. With neither, the
                // content is returned unmodified.
                if (end == -1)
                {
                    // self closing tag <tag />
					end = wholeContent.IndexOf("/>", start);
					if (end == -1)
						return wholeContent;
					end += "/>".Length;
					tagDeclaration = wholeContent.Substring(start, end - start - "/>".Length);
                }
                else
                {
                    // find <tag>
					var tagClose = wholeContent.IndexOf(">", start);
					tagDeclaration = wholeContent.Substring(start, tagClose - start);
					end += this.EndTag.Length;
                }

                var result = new StringBuilder();

                result.Append(wholeContent.Substring(0, start));
                // For a tag with a closing element, the appended tail begins after the old closing
                // tag, so the old body is dropped and the new content is written in its place.
                result.Append(tagDeclaration + ">");

                result.Append(newTagContent);

                result.Append(this.EndTag);
				result.Append(wholeContent.Substring(end));

                wholeContentResult = result.ToString();
            }

            return wholeContentResult;
        }
    }
}
