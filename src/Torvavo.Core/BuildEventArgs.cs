using System;

namespace Torvavo.Core
{
    /// <summary>
    /// A message from a build step; a handler may cancel the build.
    /// </summary>
    public class BuildEventArgs : CancelBuildEventArgs
    {
        public BuildEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
