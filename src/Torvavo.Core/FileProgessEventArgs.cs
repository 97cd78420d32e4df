namespace Torvavo.Core
{
    /// <summary>
    /// Tells which file is being worked on, as item of total.
    /// </summary>
    public class FileProgessEventArgs : CancelBuildEventArgs
    {
        public FileProgessEventArgs(string fileName, int item, int total)
        {
            FileName = fileName;
            Item = item;
            Total = total;
        }

        public string FileName { get; private set; }
        public int Item { get; private set; }
        public int Total { get; private set; }
    }
}
