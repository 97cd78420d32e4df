/*
 * Drives the console program end to end through ConsoleRun.Run, which returns the exit code and
 * hands back the captured output text, and then reads the report files the run wrote. Most tests
 * compare the two sample builds using ConsoleRun.SampleArgs and an output folder from
 * ConsoleRun.NewFolder, and add a format switch such as /xml, /html, /md or /maml. The other tests
 * start from a saved project file, from a style folder beside the program, or from a command line
 * that must be refused. Where a test changes process-wide state, such as an environment variable
 * or a folder under AppContext.BaseDirectory, it restores or deletes that state in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torvavo.Core;
using Torvavo.Core.Reporting;
using Xunit;

namespace Torvavo.Tests
{
    public class ConsoleTests
    {
        [Fact]
        public void XmlRunWritesTheSummaryTheAssemblyAndEachChangedType()
        {
            string folder = ConsoleRun.NewFolder();

            string output;
            // Exit code 0 marks a run that went through; the refused command lines further down
            // expect -1 instead.
            Assert.Equal(0, ConsoleRun.Run(out output, ConsoleRun.SampleArgs(folder, "/xml")));

            // The run writes three layers of files: a summary named after the product, one page
            // per changed assembly named after the assembly file, and one page per changed type
            // named by the type's short name, here Fields.xml.
            XElement summary = XDocument.Load(Path.Combine(folder, "Sample.xml")).Root;
            Assert.Equal("Sample.dll", summary.Element("ChangedAssemblies").Element("Assembly").Attribute("Name").Value);
            XElement assembly = XDocument.Parse(File.ReadAllText(Path.Combine(folder, "Sample.dll.xml"))).Root;
            // The assembly page points back at its summary through SummaryID, which must equal the
            // ID attribute of the summary root.
            Assert.Equal(summary.Attribute("ID").Value, assembly.Attribute("SummaryID").Value);
            Assert.Contains(assembly.Element("ChangedTypes").Elements(), t => t.Attribute("TypeName").Value == "Fields");
            Assert.True(File.Exists(Path.Combine(folder, "Fields.xml")));
            // Progress messages go to the captured output as well as the reports being written to
            // files.
            Assert.Contains("Analysing assembly Sample.dll", output);
        }

        [Fact]
        public void AnAssemblyWhoseNameDiffersOnlyInCaseIsCompared()
        {
            string folder = ConsoleRun.NewFolder();
            // Only the later build gets a folder of its own, holding the same assembly renamed to
            // upper case; the earlier build is still read from ConsoleRun.From.
            Directory.CreateDirectory(Path.Combine(folder, "to"));
            File.Copy(Path.Combine(ConsoleRun.To, "Sample.dll"), Path.Combine(folder, "to", "SAMPLE.dll"));

            string output;
            // The options are spelled out here rather than taken from SampleArgs, because the
            // to-folder has to be the folder holding the renamed copy.
            Assert.Equal(0, ConsoleRun.Run(out output, "/name", "Sample", "/from", "1.0", "/from-folder", ConsoleRun.From,
                "/to", "2.0", "/to-folder", Path.Combine(folder, "to"), "/out", Path.Combine(folder, "out"), "/xml"));

            XElement summary = XDocument.Load(Path.Combine(folder, "out", "Sample.xml")).Root;
            // Assemblies are matched by name without regard to case, so the renamed file is filed
            // as changed, under its later name SAMPLE.dll, and no assembly is filed as added.
            Assert.Null(summary.Element("AddedAssemblies"));
            Assert.Equal("SAMPLE.dll", summary.Element("ChangedAssemblies").Element("Assembly").Attribute("Name").Value);
        }

        /// <summary>
        /// Each row gives the switch, the file extension it produces, the link expected on the
        /// summary and on the assembly page, and the form the FieldsRemoved heading takes in that
        /// format. The MAML rows check only that a link element is present, because there the link
        /// points at a topic id instead of a file name.
        /// </summary>
        [Theory]
        [InlineData("/html", ".html", "<a href=\"Sample.dll.html\">", "<a href=\"Fields.html\">", "FieldsRemoved")]
        [InlineData("/md", ".md", "[Sample.dll](Sample.dll.md)", "[Sample.Fields](Fields.md)", "## FieldsRemoved")]
        [InlineData("/maml", ".aml", "<link xlink:href=", "<link xlink:href=", "<title>FieldsRemoved</title>")]
        public void EachFormatLinksTheSummaryToTheAssemblyAndTheAssemblyToItsTypes(string format, string extension, string assemblyLink, string typeLink, string heading)
        {
            string folder = ConsoleRun.NewFolder();

            string output;
            Assert.Equal(0, ConsoleRun.Run(out output, ConsoleRun.SampleArgs(folder, format)));

            string summary = File.ReadAllText(Path.Combine(folder, "Sample" + extension));
            string assembly = File.ReadAllText(Path.Combine(folder, "Sample.dll" + extension));
            string fields = File.ReadAllText(Path.Combine(folder, "Fields" + extension));
            Assert.Contains(assemblyLink, summary);
            Assert.Contains(typeLink, assembly);
            // In every format the assembly page lists the added and removed types, and the type
            // page lists the removed field Dropped.
            Assert.Contains("Sample.Added", assembly);
            Assert.Contains("Sample.Removed", assembly);
            Assert.Contains(heading, fields);
            Assert.Contains("Dropped", fields);
        }

        [Fact]
        public void HtmlPagesTakeTheStyleOnce()
        {
            string folder = ConsoleRun.NewFolder();

            string output;
            // No format switch is passed, yet the test reads Fields.html, so it expects the sample
            // arguments alone to produce HTML.
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(folder));

            string page = File.ReadAllText(Path.Combine(folder, "Fields.html"));
            Assert.Contains(".kw { color: #00f;", page);
            // Splitting on the closing style tag and skipping the first piece leaves one piece for
            // each closing tag, so the page must have exactly one style block.
            Assert.Single(page.Split("</style>").Skip(1));
            // Identifiers in code are wrapped in spans carrying the ident class.
            Assert.Contains("<span class=\"ident\">Dropped</span>", page);
        }

        [Fact]
        public void MamlTopicIdIsTheReportIdentifier()
        {
            string folder = ConsoleRun.NewFolder();

            string output;
            // The caller supplies the GUID with /topic, and the summary .aml page must carry it as
            // its topic id, which TopicIdReader reads back.
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(folder, "/maml", "/topic", "0c8b3a2e-6a57-4f39-9d1a-7d0f54a9e0b1"));

            Assert.Equal("0c8b3a2e-6a57-4f39-9d1a-7d0f54a9e0b1",
                Torvavo.Core.Sandcastle.TopicIdReader.LoadFrom(Path.Combine(folder, "Sample.aml")).Value);
        }

        [Fact]
        public void ProjectFileReplacesTheCommandLineAndIsStyledLikeIt()
        {
            string folder = ConsoleRun.NewFolder();
            // The saved project asks for HTML in an out folder under the test folder, while the
            // command line adds /xml. The test then expects HTML pages, so the settings in the
            // project take the place of that switch.
            var project = new ProductReleaseProjectBuilder().Create("Sample", new Version(1, 0), "1.0", ConsoleRun.From,
                "2.0", ConsoleRun.To, Path.Combine(folder, "out"), ReportFormat.Html, false, null, null, true, true, true, true);
            string file = Path.Combine(folder, "sample" + FileConstants.ProjectFileExtension);
            project.SaveTo(file);

            string output;
            Assert.Equal(0, ConsoleRun.Run(out output, file, "/xml"));

            string page = File.ReadAllText(Path.Combine(folder, "out", "Sample.dll.html"));
            Assert.Contains("Sample.Added", page);
            // The hgroup background rule comes from the built-in style, which pages from a project
            // run must carry too.
            Assert.Contains("header > hgroup { background-color: #3c8dc5;", page);
        }

        [Fact]
        public void StyleFolderBesideTheProgramOverridesTheBuiltInStyleAndSummary()
        {
            string folder = ConsoleRun.NewFolder();
            // A style named Plain is placed under Reporting in the program's own folder. Its
            // styletag.txt supplies the inline style text, and its HtmlSummary.xslt takes the
            // place of the summary transform.
            string style = Path.Combine(AppContext.BaseDirectory, "Reporting", "Plain");
            Directory.CreateDirectory(style);
            File.WriteAllText(Path.Combine(style, "styletag.txt"), "body { color: red; }");
            // The transform writes the word Plain followed by the name of the first assembly, so
            // its output is easy to recognise on the summary page.
            File.WriteAllText(Path.Combine(style, "HtmlSummary.xslt"),
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">" +
                "<xsl:template match=\"/\"><html><head><style>x</style></head><body>Plain <xsl:value-of select=\"//Assembly/@Name\"/></body></html></xsl:template>" +
                "</xsl:stylesheet>");
            var project = new ProductReleaseProjectBuilder().Create("Sample", new Version(1, 0), "1.0", ConsoleRun.From,
                "2.0", ConsoleRun.To, folder, ReportFormat.Html, false, null, null, true, true, true, true);
            // ReportStyleName picks the style folder by its name.
            project.ReportStyleName = "Plain";
            string file = Path.Combine(folder, "plain" + FileConstants.ProjectFileExtension);
            project.SaveTo(file);

            try
            {
                string output;
                ConsoleRun.Run(out output, file);

                Assert.Contains("Plain Sample.dll", File.ReadAllText(Path.Combine(folder, "Sample.html")));
                string assembly = File.ReadAllText(Path.Combine(folder, "Sample.dll.html"));
                // Assembly pages carry the text of styletag.txt unchanged inside a single style
                // element.
                Assert.Contains("<style type=\"text/css\">body { color: red; }</style>", assembly);
            }
            finally
            {
                // The style folder sits beside the test binaries, where every test run would see
                // it, so it is deleted even when an assertion fails.
                Directory.Delete(style, true);
            }
        }

        [Fact]
        public void CleanEmptiesTheOutputFolderAndNoOutFolderMeansLocalApplicationData()
        {
            string folder = ConsoleRun.NewFolder();
            // The stale file is put in a Torvavo folder under the test folder. This is where the
            // report is expected to go once XDG_DATA_HOME points at the test folder.
            string stale = Path.Combine(folder, "Torvavo", "Stale.html");
            Directory.CreateDirectory(Path.GetDirectoryName(stale));
            File.WriteAllText(stale, "old");
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // On Unix, .NET takes local application data from XDG_DATA_HOME, so pointing that
            // variable at the test folder keeps the run out of the real user data folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);

            try
            {
                string output;
                // Removing /out and its value from the sample arguments leaves the run with no
                // output folder. /clean then asks for the default folder to be emptied, and /md
                // asks for Markdown.
                var args = ConsoleRun.SampleArgs(folder).Where(a => a != "/out" && a != folder).Concat(new[] { "/clean", "/md" });
                Assert.Equal(0, ConsoleRun.Run(out output, args.ToArray()));
            }
            finally
            {
                // The variable is process-wide, so its old value is put back even if the run
                // throws.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }

            Assert.False(File.Exists(stale));
            Assert.True(File.Exists(Path.Combine(folder, "Torvavo", "Sample.md")));
        }

        /// <summary>
        /// Each row is a refused command line with the error text it must print: no arguments at
        /// all, an unknown option, and a project file that does not exist.
        /// </summary>
        [Theory]
        [InlineData(new string[0], "No command line arguments found.")]
        [InlineData(new[] { "/name", "Sample", "/colour" }, "unknown option '/colour'")]
        [InlineData(new[] { "missing.torvavo" }, "Project file missing.torvavo does not exist")]
        public void BadCommandLinePrintsTheErrorAndTheUsageAndDoesNothing(string[] args, string error)
        {
            string output;
            // A refused command line exits with -1, prints the usage syntax along with the error,
            // and starts no reporting.
            Assert.Equal(-1, ConsoleRun.Run(out output, args));

            Assert.Contains(error, output);
            Assert.Contains("Syntax: Torvavo.Console <project file> or [options]", output);
            Assert.DoesNotContain("Creating reports", output);
        }

        [Fact]
        public void QuietLeavesErrorsOnly()
        {
            // A plain file is written where the output folder should be, so the run must fail on
            // that path and name it in its output.
            string blocked = Path.Combine(ConsoleRun.NewFolder(), "blocked");
            File.WriteAllText(blocked, "a file where the output folder should be");

            string output;
            // With /quiet the error naming the blocked path is still printed, but the progress
            // lines are not.
            ConsoleRun.Run(out output, ConsoleRun.SampleArgs(blocked, "/xml", "/quiet"));

            Assert.Contains(blocked, output);
            Assert.DoesNotContain("Reporting on", output);
            Assert.DoesNotContain("Creating report", output);
        }
    }
}
