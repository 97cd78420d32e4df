/*
 * A single change on a type, carrying its reason, optional source code and message text. Every
 * constructor that takes arguments routes to the form taking a reason, a provider and a message
 * string. That form turns the provider into code through ToCode and leaves Code null when no
 * provider is given.
 */
using System;

namespace Torvavo.Core
{
    [Serializable]
    public sealed class UnaryTypeChange : IDiscoveredTypeChange

    {
        public UnaryTypeChange()
        {
        }

        public UnaryTypeChange(TypeChangeReason reason, string message)
            : this(reason, null, message)
        {
        }

        public UnaryTypeChange(TypeChangeReason reason, IMessageProvider message)
            : this(reason, null, message)
        {
        }

        /// <summary>
        /// The provider-only form stores an empty message, not null.
        /// </summary>
        public UnaryTypeChange(TypeChangeReason reason, ISourceCodeProvider provider)
            : this(reason, provider, string.Empty)
        {
        }

        public UnaryTypeChange(TypeChangeReason reason, ISourceCodeProvider provider, string message)
        {
            Reason = reason;
            Code = provider == null ? null : provider.ToCode();
            Message = message;
        }

        /// <summary>
        /// The message provider is dereferenced, so passing null throws before any property is set.
        /// </summary>
        public UnaryTypeChange(TypeChangeReason reason, ISourceCodeProvider provider, IMessageProvider message)
            : this(reason, provider, message.Message)
        {
        }

        #region IDiscoveredTypeChange Members

        public TypeChangeReason Reason { get; set; }
        public SourceCode Code { get; set; }
        public string Message { get; set; }

        #endregion
    }
}
