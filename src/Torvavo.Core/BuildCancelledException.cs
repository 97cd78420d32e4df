using System;

namespace Torvavo.Core
{
    /// <summary>
    /// Thrown when an event handler sets CancelAction; the builders pass it on to their caller.
    /// </summary>
    [Serializable]
    public class BuildCancelledException : Exception
    {
        public BuildCancelledException()
            : base("The build was cancelled")
        {
        }
    }
}
