/*
 * Writes report text to one file path, replacing any earlier file. The constructor rejects a null
 * or empty path with ArgumentException. Execute deletes an existing file first, then writes the
 * content with a StreamWriter, which uses UTF-8 without a byte order mark.
 */
namespace Torvavo.Core.Reporting
{
    using System;
    using System.IO;
    public class FileReportOutput : IReportOutput
    {
        public FileReportOutput(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException();
            }
            this.Path = fileName;
        }

        public string Path { get; private set; }

        private string FileName { get; set; }

        public void Execute(string reportContent)
        {
            if (File.Exists(this.Path))
            {
                File.Delete(this.Path);
            }

            using (StreamWriter writer = new StreamWriter(this.Path))
            {
                writer.Write(reportContent);
            }
        }
    }
}
