/*
 * An MSBuild task that turns conceptual AML help topics (XML) into wiki-markup text files. Execute
 * collects the input paths that exist and makes sure the output folder is there. For each input it
 * calls AmlToWikiFile, which loads the XML and walks it through HandleNode, so every piece of
 * markup lands in one shared StringBuilder. AmlToWikiFile then squeezes whitespace outside code
 * blocks. HandleNode keeps instance flags that it sets before walking into an element and clears
 * afterwards, so the walk must run in sequence on one instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Torvavo.Codeplex.Tasks
{
    /// <summary>
    /// The parse flags live on the task instance and persist across every file in one Execute run;
    /// only the paired set and clear steps in HandleNode reset them.
    /// </summary>
    public class AmlToWiki : Task
    {
        /// <summary>
        /// Matched against XmlNode.Name, which includes any namespace prefix, so a prefixed element
        /// such as "ddue:para" would not match and would reach the default branch.
        /// </summary>
        const string TopicNodeName = "topic";
        const string DeveloperConceptualDocumentNodeName = "developerConceptualDocument";
        const string IntroductionNodeName = "introduction";
        const string SectionNodeName = "section";
        const string TitleNodeName = "title";
        const string ContentNodeName = "content";
        const string ParaNodeName = "para";
        const string TableNodeName = "table";
        const string TableHeaderNodeName = "tableHeader";
        const string RowNodeName = "row";
        const string EntryNodeName = "entry";
        const string SystemNodeName = "system";
        const string CommandNodeName = "command";
        const string InternalLinkNodeName = "link";
        const string ExternalLinkNodeName = "externalLink";
        const string LinkTextNodeName = "linkText";
        const string LinkUriNodeName = "linkUri";
        const string ListNodeName = "list";
        const string ListItemNodeName = "listItem";
        const string CodeNodeName = "code";

        /// <summary>
        /// Link targets are lower-cased before lookup, so these GUIDs must stay lower-case; each is
        /// paired with the wiki page name that follows it.
        /// </summary>
        const string WelcomePageGuid = "3e2bef8a-6d00-45f8-9943-b838a7bffa68";
        const string WelcomePageName = "Welcome";
        const string DocumentationPageGuid = "51c2899b-41ee-400e-a92b-e47df82cad97";
        const string DocumentationPageName = "Documentation";
        const string CommandLineGuid = "f595059f-1b22-49cb-ac25-76a866e1252e";
        const string CommandLineName = "Command Line";
        const string MsBuildGuid = "f2cf5b5d-6c5b-416b-9e89-88789a4680e0";
        const string MsBuildName = "MsBuild";
        const string GuiGuid = "09045013-8805-4847-96a2-5ce8af2e9132";
        const string GuiName = "GUI";
        const string ReportsGuid = "9d64bd02-7248-451a-9f54-854c9d55f1a1";
        const string ReportsName = "Reports";

        /// <summary>
        /// These flags record where the walk currently is. HandleNode reads inTable to choose the
        /// heading level and whether a paragraph ends the line, inTableHeader to choose the row
        /// ending, and firstEntryInRow to add the extra bar on a header row's first cell.
        /// </summary>
        private bool inTable = false;
        private bool inTableHeader = false;
        private bool firstEntryInRow = false;
        private bool inRow = false;
        private bool inEntry = false;
        private bool inList = false;
        private bool inListItem = false;

        /// <summary>
        /// The FullPath metadata of each item is used, and items whose file does not exist are
        /// skipped without a message.
        /// </summary>
        [Required]
        public ITaskItem[] AmlFiles { get; set; }

        /// <summary>
        /// The folder is created if it is missing; if this is null or empty, Path.Combine leaves
        /// just the file name, so outputs go to the current directory.
        /// </summary>
        [Required]
        public ITaskItem OutputFolder { get; set; }

        /// <summary>
        /// Returns true in every case; a missing input shows up only as a logged warning, and a
        /// parse failure only as a logged error.
        /// </summary>
        public override bool Execute()
        {
            var files = new List<string>();
            if (AmlFiles.Length > 0)
            {
                for (int i = 0; i < AmlFiles.Length; i++)
                {
                    var taskItem = AmlFiles[i];
                    string path = taskItem.GetMetadata("FullPath");
                    if (File.Exists(path))
                    {
                        files.Add(path);
                    }
                }
            }

            // An empty list only produces a warning; the loop below then writes nothing.
            if (!files.Any())
            {
                Log.LogWarning("No aml files found to transform");
            }

            string outputPath = string.Empty;
            if (OutputFolder != null)
            {
                outputPath = OutputFolder.GetMetadata("FullPath");
            }

            if (!string.IsNullOrEmpty(outputPath))
            {
                if (!Directory.Exists(outputPath))
                {
                    Log.LogMessage("Creating folder: \"{0}\"", outputPath);
                    Directory.CreateDirectory(outputPath);
                }
            }

            var encoding = Encoding.UTF8;

            foreach (string f in files)
            {
                string path = f;
                // For example, "C:\docs\GUI.aml" becomes "<output>\GUI.wiki"; two inputs with the
                // same base name in different folders map to the same output, and the later one
                // overwrites the earlier.
                string wikiPath = Path.Combine(outputPath, Path.GetFileNameWithoutExtension(path) + ".wiki");
                // Conversion happens before the writer opens, so a file that fails to parse still
                // gets a .wiki holding whatever was built before the exception.
                string text = AmlToWikiFile(path);

                // Passing false overwrites any existing file; Encoding.UTF8 makes the StreamWriter
                // emit a byte order mark.
                using (TextWriter sw = new StreamWriter(wikiPath, false, encoding))
                {
                    Log.LogMessage("Transforming \"{0}\" to \"{1}\"", path, wikiPath);
                    sw.Write(text);
                }
            }
            return true;
        }

        /// <summary>
        /// Load or walk errors are logged rather than thrown, and the partial (possibly empty) text
        /// is still post-processed and returned.
        /// </summary>
        private string AmlToWikiFile(string amlFilePath)
        {
            var builder = new StringBuilder();

            try
            {
                var document = new XmlDocument();
                document.Load(amlFilePath);

                // The document's top-level children include the XML declaration, which HandleNode
                // skips, and the root element; the root's own name is never dispatched, only its
                // children.
                foreach (XmlNode child in document.ChildNodes)
                {
                    HandleNode(child, builder);
                }
            }
            catch (System.Exception ex)
            {
                Log.LogErrorFromException(ex);
            }

            // Tabs become spaces first so the two double-space passes below also shrink them. Each
            // pass turns every run of n spaces into about n/2, so two passes cut a run of 4 to 1
            // but a run of 8 only to 2. Lines from a code marker to the next keep their spaces.
            string[] lines = builder.ToString().Split('\n');
            bool inCode = false;
            for (int i = 0; i < lines.Length; i++)
            {
                // A line containing a code marker flips the state, so the opening marker written
                // by the code case starts the protected region and the closing one ends it; the
                // marker lines themselves are not squeezed.
                if (lines[i].Contains("{code:"))
                    inCode = !inCode;
                else if (!inCode)
                    lines[i] = lines[i].Replace("\t", " ").Replace("  ", " ").Replace("  ", " ");
            }

            // Splitting on '\n' leaves any '\r' from AppendLine at the line ends, so joining on
            // '\n' restores the original line breaks.
            return string.Join("\n", lines);
        }

        /// <summary>
        /// The table is rebuilt on every call. An unknown GUID returns an empty name, so the link
        /// renders as "[text|] ".
        /// </summary>
        private string LinkGuidToWikiName(string guid)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();

            info.Add(WelcomePageGuid, WelcomePageName);
            info.Add(DocumentationPageGuid, DocumentationPageName);

            info.Add(CommandLineGuid, CommandLineName);
            info.Add(MsBuildGuid, MsBuildName);
            info.Add(GuiGuid, GuiName);
            info.Add(ReportsGuid, ReportsName);

            if (info.ContainsKey(guid))
            {
                return info[guid];
            }

            return string.Empty;
        }

        /// <summary>
        /// A text node passed in directly is appended trimmed. Otherwise only the node's children
        /// are processed: their text is appended, and each element child is dispatched by name and
        /// recursed into, so its markup wraps its own content. The parent's name matters only to
        /// decide whether its text is code.
        /// </summary>
        private void HandleNode(XmlNode node, StringBuilder builder)
        {
            //no xml declaration
            if (node.NodeType == XmlNodeType.XmlDeclaration) return;

            //text
            if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
            {
                // Text at the top of the document has no inline neighbours, so it is trimmed.
                string text = node.Value.Trim();
                builder.Append(text);

            }
            else
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    //text
                    if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
                    {
                        // Code keeps its indentation. Other text keeps a space where it meets an
                        // inline element such as a link or command.
                        string text = node.Name == CodeNodeName ? child.Value.TrimStart('\r', '\n').TrimEnd() : child.Value.Trim();
                        // Worked example: in "<para>Run <command>x</command> now</para>", "Run "
                        // has no previous sibling, so it is trimmed to "Run" and regains a
                        // trailing space before the command; "x" follows; " now" regains its
                        // leading space, giving "Run x now".
                        if (node.Name != CodeNodeName && child.PreviousSibling != null && child.Value != child.Value.TrimStart())
                            text = " " + text;
                        if (node.Name != CodeNodeName && child.NextSibling != null && child.Value != child.Value.TrimEnd())
                            text += " ";
                        builder.Append(text);

                    }
                    else if (child.NodeType != XmlNodeType.Comment)
                    {
                        switch (child.Name)
                        {
                            case DeveloperConceptualDocumentNodeName:
                                HandleNode(child, builder);
                                break;

                            case IntroductionNodeName:
                                // The introduction starts on a new line.
                                builder.AppendLine();
                                HandleNode(child, builder);
                                break;

                            // Inside a table a paragraph must stay on its row's line, so no break
                            // is added there.
                            case ParaNodeName:
                                HandleNode(child, builder);
                                if (!inTable)
                                {
                                    builder.AppendLine();
                                }
                                break;

                            // Two breaks before a section leave a blank line between it and what
                            // precedes it.
                            case SectionNodeName:
                                builder.AppendLine();
                                builder.AppendLine();
                                HandleNode(child, builder);
                                builder.AppendLine();
                                break;

                            // Inside a table a title becomes a third-level heading on a line of
                            // its own; elsewhere it becomes a second-level heading.
                            case TitleNodeName:
                                if (inTable)
                                {
                                    builder.AppendLine();
                                    builder.Append("!!! ");
                                    HandleNode(child, builder);
                                    builder.AppendLine();
                                }
                                else
                                {
                                    builder.Append("!! ");
                                    HandleNode(child, builder);
                                    builder.AppendLine();
                                }
                                break;

                            case ContentNodeName:
                                builder.AppendLine();
                                HandleNode(child, builder);
                                builder.AppendLine();
                                break;

                            case TableNodeName:
                                // The flag holds only while this table's children are walked.
                                inTable = true;
                                HandleNode(child, builder);
                                inTable = false;
                                break;

                            case TableHeaderNodeName:
                                inTableHeader = true;
                                HandleNode(child, builder);
                                inTableHeader = false;
                                break;

                            // Header rows close with "||" and body rows with "|".
                            case RowNodeName:
                                inRow = true;
                                firstEntryInRow = true;
                                HandleNode(child, builder);
                                if (inTableHeader)
                                {
                                    builder.AppendLine("||");
                                }
                                else
                                {
                                    builder.AppendLine("|");
                                }
                                inRow = false;
                                break;

                            case EntryNodeName:
                                // Traced: a header row with entries A and B gives "|" + "| A " +
                                // "| B " + "||" = "|| A | B ||"; a body row with a and b gives "|
                                // a | b |". firstEntryInRow stays true in body rows but is read
                                // only together with inTableHeader.
                                if (firstEntryInRow && inTableHeader)
                                {
                                    firstEntryInRow = false;
                                    builder.Append("|");
                                }

                                builder.Append("| ");
                                HandleNode(child, builder);
                                builder.Append(" ");
                                break;

                            case SystemNodeName:
                                // The system text is wrapped in asterisks.
                                builder.Append("*");
                                HandleNode(child, builder);
                                builder.Append("*");
                                break;

                            case CommandNodeName:
                                HandleNode(child, builder);
                                break;

                            case InternalLinkNodeName:
                                // The href is found by its qualified attribute name and
                                // lower-cased to match the GUID constants. When no href is
                                // present, nothing is written and the link text is dropped;
                                // otherwise a trailing space follows the link.
                                string guid = string.Empty;
                                string text = child.InnerText;
                                foreach (XmlAttribute attribute in child.Attributes)
                                {
                                    if (attribute.Name == "xlink:href")
                                    {
                                        guid = attribute.Value.ToLower();
                                    }
                                }
                                if (!string.IsNullOrEmpty(guid))
                                {
                                    var name = LinkGuidToWikiName(guid);
                                    builder.AppendFormat("[{0}|{1}] ", text, name);
                                }
                                break;

                            case ExternalLinkNodeName:
                                // Surrounding spaces keep the link from running into neighbouring
                                // text; a missing linkText or linkUri child leaves that part
                                // empty.
                                string linkText = string.Empty, linkUrl = string.Empty;
                                foreach (XmlNode item in child.ChildNodes)
                                {
                                    if (item.Name == LinkTextNodeName) linkText = item.InnerText;
                                    else if (item.Name == LinkUriNodeName) linkUrl = item.InnerText;
                                }
                                builder.AppendFormat(" [url:{0}|{1}] ", linkText, linkUrl);
                                break;

                            case ListNodeName:
                                // The list flag holds only while the list's children are walked.
                                inList = true;
                                HandleNode(child, builder);
                                inList = false;
                                break;

                            case ListItemNodeName:
                                inListItem = true;
                                // No line break follows the bullet here; the item's paragraph
                                // child supplies it, because paragraphs end their line outside
                                // tables.
                                builder.Append("* ");
                                HandleNode(child, builder);
                                inListItem = false;
                                break;

                            case CodeNodeName:
                                // The language attribute is lower-cased, so language "CSharp"
                                // yields "{code:csharp}"; doubled braces escape the literal braces
                                // in the format string.
                                var codeStyle = string.Empty;

                                foreach (XmlAttribute attribute in child.Attributes)
                                {
                                    if (attribute.Name == "language")
                                    {
                                        codeStyle = attribute.Value.ToLower();
                                    }
                                }
                                builder.AppendFormat("{{code:{0}}}", codeStyle);
                                builder.AppendLine();

                                // The code's own text keeps its leading indentation, and the same
                                // marker then closes the block so AmlToWikiFile can toggle its
                                // whitespace protection.
                                HandleNode(child, builder);

                                builder.AppendLine();
                                builder.AppendFormat("{{code:{0}}}", codeStyle);
                                builder.AppendLine();
                                break;

                            // Unknown elements are marked in the output but still walked, so their
                            // text is not lost.
                            default:
                                builder.AppendLine();
                                builder.AppendLine("** Unknown tag: " + child.Name);
                                HandleNode(child, builder);
                                break;
                        }
                    }
                }
            }
        }
    }
}
