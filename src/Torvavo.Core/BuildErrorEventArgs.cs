using System;

namespace Torvavo.Core
{
    /// <summary>
    /// Reports the exception that stopped a build step through its message.
    /// </summary>
    public class BuildErrorEventArgs : BuildEventArgs
    {
        public BuildErrorEventArgs(Exception exception)
            : base(exception.Message)
        {
        }
    }
}
