using System;

namespace Torvavo.Core
{
    /// <summary>
    /// Names the folder whose assemblies are being loaded.
    /// </summary>
    public class FolderEventArgs : EventArgs
    {
        public FolderEventArgs(string folderName)
        {
            FolderName = folderName;
        }

        public string FolderName { get; private set; }
    }
}
