using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Main sets the console's output, the log threshold and the current folder for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvavo.Tests
{
    /// <summary>
    /// Runs the console's Main in this process, on the two builds of the sample library.
    /// </summary>
    static class ConsoleRun
    {
        static readonly string Samples = typeof(ConsoleRun).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .Single(a => a.Key == "Samples").Value;

        public static readonly string From = Path.GetFullPath(Path.Combine(Samples, "v1", "bin"));
        public static readonly string To = Path.GetFullPath(Path.Combine(Samples, "v2", "bin"));

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "torvavo-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The command line for the two sample folders, reporting into outFolder, then any more options.
        /// </summary>
        public static string[] SampleArgs(string outFolder, params string[] more)
        {
            return new[] { "/name", "Sample", "/from", "1.0", "/from-folder", From, "/to", "2.0", "/to-folder", To, "/out", outFolder }
                .Concat(more).ToArray();
        }

        public static int Run(out string output, params string[] args)
        {
            TextWriter console = System.Console.Out;
            using (var writer = new StringWriter())
            {
                System.Console.SetOut(writer);
                try
                {
                    int exitCode = Torvavo.Console.Program.Main(args);
                    output = writer.ToString();
                    return exitCode;
                }
                finally
                {
                    System.Console.SetOut(console);
                }
            }
        }
    }
}
