/*
 * Runs the console with /maml and /shfb against a small help project written to a fresh folder,
 * then checks how the project file and its content layout are rewritten. The layout holds a
 * welcome topic and an empty topic whose id the run is given with /topic. The generated pages are
 * to become child topics of that topic and content items of the project. RunIn moves the current
 * directory to the project folder for each run, because the project is passed by its bare file
 * name, and then moves it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Torvavo.Tests
{
    public class SandcastleTests
    {
        /// <summary>
        /// Id of the empty API changes topic in the layout; it is also the value passed with
        /// /topic.
        /// </summary>
        const string TopicId = "11111111-2222-3333-4444-555555555555";

        /// <summary>
        /// A help project as a user has it: a layout with a welcome topic and an empty topic for the
        /// API changes.
        /// </summary>
        static string NewHelpProject()
        {
            string folder = ConsoleRun.NewFolder();
            // The project names its layout file through a ContentLayout item in the MSBuild
            // namespace.
            File.WriteAllText(Path.Combine(folder, "Help.shfbproj"),
                "<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n" +
                "  <ItemGroup>\n" +
                "    <ContentLayout Include=\"Help.content\" />\n" +
                "  </ItemGroup>\n" +
                "</Project>\n");
            File.WriteAllText(Path.Combine(folder, "Help.content"),
                "<Topics>\n" +
                "  <!-- the help's own pages -->\n" +
                "  <Topic id=\"3e2bef8a-6d00-45f8-9943-b838a7bffa68\" title=\"Welcome\"><!-- start here --></Topic>\n" +
                "  <Topic id=\"" + TopicId + "\" title=\"API changes\" />\n" +
                "</Topics>\n");
            return folder;
        }

        static int RunIn(string folder, out string output, string topicId)
        {
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                // The reports are asked for in an out folder, but the assertions read the .aml
                // pages from the project folder itself.
                return ConsoleRun.Run(out output, ConsoleRun.SampleArgs(Path.Combine(folder, "out"), "/maml", "/shfb", "Help.shfbproj", "/topic", topicId));
            }
            finally
            {
                // The current directory is process-wide, so it is restored even when the run
                // throws.
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void MamlPagesBecomeTheChildrenOfTheTopicAndContentOfTheProject()
        {
            string folder = NewHelpProject();

            string output;
            Assert.Equal(0, RunIn(folder, out output, TopicId));

            XElement topic = XDocument.Load(Path.Combine(folder, "Help.content")).Root.Elements("Topic")
                .Single(t => t.Attribute("id").Value == TopicId);
            // The run retitles the API topic after the two versions it compared.
            Assert.Equal("API changes between 1.0 and 2.0", topic.Attribute("title").Value);
            // The assembly page is the first child, ahead of the type pages.
            XElement assembly = topic.Elements("Topic").First();
            Assert.Equal("Assembly Sample.dll", assembly.Attribute("title").Value);
            Assert.Contains(topic.Elements("Topic"), t => t.Attribute("title").Value == "Type Fields");
            // A child topic's id must match the topic id written into its .aml page.
            Assert.Equal(assembly.Attribute("id").Value,
                Torvavo.Core.Sandcastle.TopicIdReader.LoadFrom(Path.Combine(folder, "Sample.dll.aml")).Value);

            string project = File.ReadAllText(Path.Combine(folder, "Help.shfbproj"));
            Assert.Contains("<Content Include=\"Sample.aml\" />", project);
            Assert.Contains("<Content Include=\"Fields.aml\" />", project);
            // Both files are kept as a .bak copy before they are rewritten.
            Assert.True(File.Exists(Path.Combine(folder, "Help.shfbproj.bak")));
            Assert.True(File.Exists(Path.Combine(folder, "Help.content.bak")));

            // A second run over the project that has already been updated must not add the same
            // content items again.
            Assert.Equal(0, RunIn(folder, out output, TopicId));

            var content = XDocument.Load(Path.Combine(folder, "Help.shfbproj")).Descendants()
                .Where(e => e.Name.LocalName == "Content").Select(e => e.Attribute("Include").Value).ToList();
            Assert.Contains("Fields.aml", content);
            // A list equal to its own distinct list has no Include value repeated.
            Assert.Equal(content.Distinct(), content);
        }

        [Fact]
        public void BadTopicIdAndMissingLayoutAreReportedAndTheLayoutKeepsItsTopics()
        {
            string folder = NewHelpProject();

            string output;
            // A topic id that is not a GUID is reported as an error, yet the run still exits with
            // 0.
            Assert.Equal(0, RunIn(folder, out output, "not-a-guid"));

            Assert.Contains("ProjectBuilder error : Topic Id is not valid", output);
            // When the id is refused, the API topic keeps its title and gets no children.
            XElement topic = XDocument.Load(Path.Combine(folder, "Help.content")).Root.Elements("Topic").Last();
            Assert.Equal("API changes", topic.Attribute("title").Value);
            Assert.Empty(topic.Elements());

            // With the layout deleted, the error names the missing file and the run still reaches
            // its closing message.
            File.Delete(Path.Combine(folder, "Help.content"));
            RunIn(folder, out output, TopicId);

            Assert.Contains("ProjectBuilder error : Could not find file", output);
            Assert.Contains("Torvavo Done.", output);
        }
    }
}
