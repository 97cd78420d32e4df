using System;

namespace Torvavo.Core
{
    /// <summary>
    /// A message from a build step.
    /// </summary>
    public class BuildEventArgs : EventArgs
    {
        public BuildEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
