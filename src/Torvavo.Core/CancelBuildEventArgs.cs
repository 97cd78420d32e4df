using System;

namespace Torvavo.Core
{
    /// <summary>
    /// A handler sets CancelAction to stop the build that raised the event.
    /// </summary>
    public class CancelBuildEventArgs : EventArgs
    {
        public bool CancelAction { get; set; }
    }
}
