/*
 * An MSBuild tool task that checks its inputs and then runs Torvavo.console.exe with a command
 * line built from its properties. ValidateParameters runs before the tool starts. It stops at the
 * first bad value, logs one error and returns false. GenerateCommandLineCommands then turns each
 * set property into a quoted switch. When ProjectFile is set, both methods use only that file and
 * skip every other property.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Torvavo.Tasks
{
    /// <summary>
    /// Runs Torvavo.console.exe after checking that the given files and folders exist and that the
    /// format and topic id are well formed.
    /// </summary>
    public class Torvavo : ToolTask
    {
        private const string ExeName = "Torvavo.console.exe";

        /// <summary>
        /// When this is set, validation checks only that the file exists, and the command line is
        /// just its quoted path.
        /// </summary>
        public ITaskItem ProjectFile { get; set; }
        public string ProductName { get; set; }
        public string FromVersion { get; set; }
        public ITaskItem FromFolder { get; set; }
        public string ToVersion { get; set; }
        public ITaskItem ToFolder { get; set; }
        public ITaskItem OutputFolder { get; set; }
        public string OutputFormat { get; set; }
        public string SummaryId { get; set; }

        public ITaskItem SandcastleProject { get; set; }
        /// <summary>
        /// Must parse as a Guid when it is given; empty or null means no topic switch.
        /// </summary>
        public string TopicId { get; set; }


        protected override string ToolName
        {
            get { return ExeName; }
        }

        // validate our parameters
        protected override bool ValidateParameters()
        {
            Log.LogMessageFromText("Validating arguments", MessageImportance.Low);

            // Project-file mode and switch mode are exclusive, so a bad folder or format is not
            // reported when a project file is given.
            if (ProjectFile != null)
            {
                if (!ValidateFile(ProjectFile)) return false;
            }
            else
            {
                if (FromFolder != null)
                {
                    if (!ValidateFolder(FromFolder)) return false;
                }

                if (ToFolder != null)
                {
                    if (!ValidateFolder(ToFolder)) return false;
                }

                if (OutputFolder != null)
                {
                    if (!ValidateFolder(OutputFolder)) return false;
                }

                // Checked case-insensitively against MAML, HTML and XML, because the value is
                // later written straight into a switch name.
                if (!String.IsNullOrEmpty(OutputFormat))
                {
                    if (!OutputFormatIsCorrect(OutputFormat))
                    {
                        string message = string.Format("Output format '{0}' is not recognized.", OutputFormat);
                        Log.LogError(message);
                        return false;
                    }
                }

                if (SandcastleProject != null)
                {
                    if (!ValidateFile(SandcastleProject)) return false;
                }

                if (!String.IsNullOrEmpty(TopicId))
                {
                    try
                    {
                        // The Guid is built only to test the text; a malformed value throws
                        // FormatException, which is turned into a logged error.
                        new Guid(TopicId);
                    }
                    catch (FormatException)
                    {
                        string message = string.Format("Topic Id '{0}'is not a valid guid", TopicId);
                        Log.LogError(message);
                        return false;
                    }

                }
            }


            // The base class checks run only after all of this task's checks pass.
            return base.ValidateParameters();
        }


        // return the full path to the tool
        protected override string GenerateFullPathToTool()
        {
            // The tool is looked for in ToolPath, joined with the fixed exe name; without a ToolPath
            // the bare name is left to the system's search path.
            return Path.Combine(ToolPath ?? string.Empty, ToolName);
        }

        // build our command line arguments
        protected override string GenerateCommandLineCommands()
        {
            var sb = new StringBuilder();

            if (ProjectFile != null)
            {
                // The path comes from the item's ToString rather than the FullPath metadata used
                // for the other paths, and no trailing space is added.
                sb.AppendFormat("\"{0}\"", EscapeArgument(ProjectFile.ToString()));
            }
            else
            {
                if (!String.IsNullOrEmpty(ProductName))
                {
                    sb.AppendFormat("/name \"{0}\" ", EscapeArgument(ProductName));
                }

                if (!String.IsNullOrEmpty(FromVersion))
                {
                    sb.AppendFormat("/from \"{0}\" ", EscapeArgument(FromVersion));
                }

                if (FromFolder != null)
                {
                    // Item paths are passed as FullPath metadata, so a relative item is sent to
                    // the tool as an absolute path.
                    sb.AppendFormat("/from-folder \"{0}\" ", EscapeArgument(FromFolder.GetMetadata("FullPath")));
                }

                if (!String.IsNullOrEmpty(ToVersion))
                {
                    sb.AppendFormat("/to \"{0}\" ", EscapeArgument(ToVersion));
                }

                if (ToFolder != null)
                {
                    sb.AppendFormat("/to-folder \"{0}\" ", EscapeArgument(ToFolder.GetMetadata("FullPath")));
                }

                if (!String.IsNullOrEmpty(OutputFormat))
                {
                    // The format becomes the switch name itself, lowercased and unquoted, so
                    // "Html" yields "/html ".
                    sb.AppendFormat("/{0} ", OutputFormat.ToLower());
                }

                if (OutputFolder != null)
                {
                    sb.AppendFormat("/out \"{0}\" ", EscapeArgument(OutputFolder.GetMetadata("FullPath")));
                }

                if (SandcastleProject != null)
                {
                    sb.AppendFormat("/shfb \"{0}\" ", EscapeArgument(SandcastleProject.GetMetadata("FullPath")));
                }

                if (!String.IsNullOrEmpty(TopicId))
                {
                    sb.AppendFormat("/topic \"{0}\" ", EscapeArgument(TopicId));
                }
            }
            // In switch mode each switch ends with a space, so the result has a trailing space, or
            // is empty when no property is set.
            return sb.ToString();
        }

        private static string EscapeArgument(string value)
        {
            // Null or empty values are returned unchanged, so an empty value still produces an
            // empty quoted argument.
            if (String.IsNullOrEmpty(value)) return value;
            // Before each double quote, the run of backslashes is doubled and the quote is
            // escaped, so a\"b becomes a\\\"b and the tool reads back a\"b.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote the caller
            // adds: C:\out\ becomes C:\out\\ inside the quotes.
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        private bool OutputFormatIsCorrect(string format)
        {
            return (String.Compare(format, "MAML", true) == 0 ||
                    String.Compare(format, "HTML", true) == 0 ||
                    String.Compare(format, "XML", true) == 0);
        }

        private bool ValidateFile(ITaskItem file)
        {
            // FullPath metadata gives the absolute form of the item spec, and that absolute path
            // is also what the error message shows.
            string fullpath = file.GetMetadata("FullPath");
            if (!File.Exists(fullpath))
            {
                string message = string.Format("File '{0}' does not exist.", fullpath);
                Log.LogError(message);
                return false;
            }

            return true;
        }

        private bool ValidateFolder(ITaskItem folder)
        {
            // Same check as ValidateFile, but against directories, so passing a file here fails.
            string fullpath = folder.GetMetadata("FullPath");
            if (!Directory.Exists(fullpath))
            {
                string message = string.Format("Folder '{0}' does not exist.", fullpath);
                Log.LogError(message);
                return false;
            }

            return true;
        }
    }
}
