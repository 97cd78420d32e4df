using System;

namespace Torvavo.Core
{
    /// <summary>
    /// A change shown as what the item was and what it is now; either side may be missing, as for a
    /// base class that is gone.
    /// </summary>
    [Serializable]
    public sealed class BinaryTypeChange : IDiscoveredTypeChange
    {
        public BinaryTypeChange()
        {
        }

        public BinaryTypeChange(TypeChangeReason reason, ISourceCodeProvider was, ISourceCodeProvider isNow, string message)
        {
            Reason = reason;
            Was = was == null ? null : was.ToCode();
            IsNow = isNow == null ? null : isNow.ToCode();
            Message = message;
        }

        /// <summary>
        /// message must not be null; only its text is kept.
        /// </summary>
        public BinaryTypeChange(TypeChangeReason reason, ISourceCodeProvider was, ISourceCodeProvider isNow, IMessageProvider message)
            : this(reason, was, isNow, message.Message)
        {
        }

        #region IDiscoveredTypeChange Members

        public TypeChangeReason Reason { get; set; }
        public SourceCode Was { get; set; }
        public SourceCode IsNow { get; set; }
        public string Message { get; set; }

        #endregion
    }
}
