/*
 * Tests the MSBuild tasks without MSBuild itself. RecordingBuildEngine takes the place of the
 * engine and keeps what a task logs, and TorvavoTask subclasses the Torvavo task to expose its
 * command-line builder and parameter check from ToolTask. SampleTask fills in the settings for the
 * two sample builds with XML output, and each test changes only what it needs. The last test runs
 * AmlToWiki on a hand-written MAML page and checks the wiki markup written for links, sections,
 * tables, lists and code.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Torvavo.Codeplex.Tasks;
using Xunit;

namespace Torvavo.Tests
{
    /// <summary>
    /// Keeps what a task logs, in place of MSBuild.
    /// </summary>
    class RecordingBuildEngine : IBuildEngine
    {
        /// <summary>
        /// Error texts kept in the order they are logged; the check test reads them by index.
        /// </summary>
        public List<string> Errors = new List<string>();
        /// <summary>
        /// Warnings, messages and custom events all go into this one list.
        /// </summary>
        public List<string> Messages = new List<string>();

        /// <summary>
        /// Fixed answers: errors do not continue the build, and the task node is placed at line and
        /// column 0 of test.proj.
        /// </summary>
        public bool ContinueOnError { get { return false; } }
        public int LineNumberOfTaskNode { get { return 0; } }
        public int ColumnNumberOfTaskNode { get { return 0; } }
        public string ProjectFileOfTaskNode { get { return "test.proj"; } }

        public void LogErrorEvent(BuildErrorEventArgs e) { Errors.Add(e.Message); }
        public void LogWarningEvent(BuildWarningEventArgs e) { Messages.Add(e.Message); }
        public void LogMessageEvent(BuildMessageEventArgs e) { Messages.Add(e.Message); }
        public void LogCustomEvent(CustomBuildEventArgs e) { Messages.Add(e.Message); }

        /// <summary>
        /// Building other projects is not supported here, so this returns false for any request.
        /// </summary>
        public bool BuildProjectFile(string projectFileName, string[] targetNames, IDictionary globalProperties, IDictionary targetOutputs)
        {
            return false;
        }
    }

    /// <summary>
    /// Opens the task's command line and checks to the test.
    /// </summary>
    class TorvavoTask : Torvavo.Tasks.Torvavo
    {
        /// <summary>
        /// Calls the ToolTask members so that the tests can read the generated command line and run
        /// the parameter check directly.
        /// </summary>
        public string CommandLine { get { return GenerateCommandLineCommands(); } }

        public bool Check() { return ValidateParameters(); }
    }

    public class TaskTests
    {
        /// <summary>
        /// OutputFormat XML turns into the /xml switch on the command line.
        /// </summary>
        static TorvavoTask SampleTask(string outFolder, RecordingBuildEngine engine)
        {
            return new TorvavoTask
            {
                BuildEngine = engine,
                ProductName = "Sample",
                FromVersion = "1.0",
                FromFolder = new TaskItem(ConsoleRun.From),
                ToVersion = "2.0",
                ToFolder = new TaskItem(ConsoleRun.To),
                OutputFolder = new TaskItem(outFolder),
                OutputFormat = "XML"
            };
        }

        [Fact]
        public void CommandLineCarriesEachSettingIncludingTheHelpProjectAndTopic()
        {
            string folder = ConsoleRun.NewFolder();
            string help = Path.Combine(folder, "Help.shfbproj");
            TorvavoTask task = SampleTask(folder, new RecordingBuildEngine());
            task.SandcastleProject = new TaskItem(help);
            task.TopicId = "11111111-2222-3333-4444-555555555555";

            // Settings come out in a fixed order, each value is quoted, and the string ends with a
            // space after the last value.
            Assert.Equal("/name \"Sample\" /from \"1.0\" /from-folder \"" + ConsoleRun.From + "\" /to \"2.0\" /to-folder \"" + ConsoleRun.To +
                "\" /xml /out \"" + folder + "\" /shfb \"" + help + "\" /topic \"11111111-2222-3333-4444-555555555555\" ", task.CommandLine);
        }

        [Fact]
        public void ChecksRejectAMissingFolderAndATopicIdThatIsNotAGuid()
        {
            var engine = new RecordingBuildEngine();
            TorvavoTask task = SampleTask(Path.Combine(ConsoleRun.NewFolder(), "missing"), engine);
            // An output folder that does not exist fails the check.
            Assert.False(task.Check());

            // The same engine is reused so that both errors land in one list, in the order they
            // were raised.
            task = SampleTask(ConsoleRun.NewFolder(), engine);
            task.TopicId = "not-a-guid";
            Assert.False(task.Check());

            // The first error names the missing folder, and the second names the bad topic id.
            Assert.Contains("missing' does not exist.", engine.Errors[0]);
            Assert.Equal("Topic Id 'not-a-guid'is not a valid guid", engine.Errors[1]);
        }

        [Fact]
        public void TaskRunsTheConsoleFromTheFolderItIsGivenOrFromThePath()
        {
            string folder = ConsoleRun.NewFolder();
            TorvavoTask task = SampleTask(folder, new RecordingBuildEngine());
            // ToolPath points at the test's own binaries folder, where the console is expected to
            // be found.
            task.ToolPath = System.AppContext.BaseDirectory;
            task.ToolExe = "Torvavo.Console";

            Assert.True(task.Execute());
            Assert.True(File.Exists(Path.Combine(folder, "Sample.dll.xml")));

            string path = System.Environment.GetEnvironmentVariable("PATH");
            // Putting the binaries folder first on PATH lets the task find the console with no
            // ToolPath set.
            System.Environment.SetEnvironmentVariable("PATH", System.AppContext.BaseDirectory + Path.PathSeparator + path);
            try
            {
                folder = ConsoleRun.NewFolder();
                task = SampleTask(folder, new RecordingBuildEngine());
                task.ToolExe = "Torvavo.Console";

                Assert.True(task.Execute());
                Assert.True(File.Exists(Path.Combine(folder, "Sample.dll.xml")));
            }
            finally
            {
                // PATH is process-wide, so its old value is put back even when an assertion fails.
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void AmlToWikiWritesAWikiPageForEachAmlPage()
        {
            string folder = ConsoleRun.NewFolder();
            string aml = Path.Combine(folder, "Page.aml");
            // The page holds a link by topic id in upper case, a command element, an XML comment,
            // a section with a table, a bullet list, and a code block with line breaks and
            // indentation.
            File.WriteAllText(aml,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
                "<topic id=\"9d64bd02-7248-451a-9f54-854c9d55f1a1\" revisionNumber=\"1\">\n" +
                "  <developerConceptualDocument xmlns=\"http://ddue.schemas.microsoft.com/authoring/2003/5\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">\n" +
                "    <introduction><para>See <link xlink:href=\"3E2BEF8A-6D00-45F8-9943-B838A7BFFA68\">the start</link> or run <command>torvavo</command> now.</para></introduction>\n" +
                "    <!-- a comment -->\n" +
                "    <section>\n" +
                "      <title>Changes</title>\n" +
                "      <content>\n" +
                "        <table>\n" +
                "          <tableHeader><row><entry><para>Was</para></entry><entry><para>Is</para></entry></row></tableHeader>\n" +
                "          <row><entry><para>int</para></entry><entry><para>long</para></entry></row>\n" +
                "        </table>\n" +
                "        <list class=\"bullet\"><listItem><para>One item</para></listItem></list>\n" +
                "        <code language=\"C#\">\n  int x;\n  if (x > 0)\n      x = 0;\n</code>\n" +
                "      </content>\n" +
                "    </section>\n" +
                "  </developerConceptualDocument>\n" +
                "</topic>\n");
            var task = new AmlToWiki
            {
                BuildEngine = new RecordingBuildEngine(),
                AmlFiles = new ITaskItem[] { new TaskItem(aml) },
                OutputFolder = new TaskItem(Path.Combine(folder, "wiki"))
            };

            Assert.True(task.Execute());

            string wiki = File.ReadAllText(Path.Combine(folder, "wiki", "Page.wiki"));
            // The link is written as text and topic title in brackets, and the command element is
            // reduced to its plain text.
            Assert.Contains("See [the start|Welcome] or run torvavo now.", wiki);
            Assert.DoesNotContain("Unknown tag", wiki);
            // Section titles become !! headings, and header cells of a table are set off by double
            // bars while body cells use single bars.
            Assert.Contains("!! Changes", wiki);
            Assert.Contains("|| Was | Is ||", wiki);
            Assert.Contains("| int | long |", wiki);
            Assert.Contains("* One item", wiki);
            // The line feeds inside the code block stay as they were, while the lines that open
            // and close the block end in a carriage return and line feed; the Replace makes the
            // expected text match Environment.NewLine on any platform.
            Assert.Contains("{code:c#}\r\n  int x;\n  if (x > 0)\n      x = 0;\r\n{code:c#}".Replace("\r\n", System.Environment.NewLine), wiki);
        }
    }
}
