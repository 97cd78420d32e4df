namespace Torvavo.Core.Introspection
{
    using System;

    /// <summary>
    /// Declares the obsolete marker for an interface member, a property, or a method.
    /// </summary>
    public class ObsoleteMarker
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ObsoleteMarker()
            : this(false, string.Empty)
        {
        }

        /// <summary>
        /// Overloaded constructor which only takes the enabled marker. With the enabled set to false, it's 
        /// meaning is equivalent to calling the default constructor.
        /// </summary>
        /// <param name="enabled"></param>
        public ObsoleteMarker(bool enabled)
            : this(enabled, string.Empty)
        {
        }

        /// <summary>
        /// Overloaded constructor which takes the reason for the obsolete marker.
        /// </summary>
        /// <param name="reason"></param>
        public ObsoleteMarker(string reason)
            : this(!string.IsNullOrEmpty(reason), reason)
        {
        }

        /// <summary>
        /// Constructor taking both the enabled flag and the reason.
        /// </summary>
        /// <param name="enabled">Flag to declare if the obsolete marker is enabled.</param>
        /// <param name="reason">Optional reason to provide why something is obsolete.</param>
        public ObsoleteMarker(bool enabled, string reason)
        {
            // Reason is stored even when enabled is false. ToString then ignores it, but
            // GetHashCode still mixes it in.
            IsEnabled = enabled;
            Reason = reason;
        }

        /// <summary>
        /// Gets or sets whether the object is marked as obsolete.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the reason on why the element is obsolete.
        /// </summary>
        public string Reason { get; set; }
        
        /// <summary>
        /// Override to return the string representation of the current object.
        /// </summary>
        /// <returns>Returns the string representation of the ObsoleteMarker class.</returns>
        public override string ToString()
        {
            // There are three outcomes. Enabled with a reason gives "Obsolete because <reason>",
            // disabled gives an empty string whatever the reason, and enabled with no reason gives
            // plain "Obsolete".
            if (IsEnabled && !string.IsNullOrEmpty(Reason))
            {
                return string.Format("Obsolete because {0}", Reason);
            }

            if (!IsEnabled)
            {
                return string.Empty;
            }

            return "Obsolete";
        }

        /// <summary>
        /// Provides a numerical equivalent of the Obsolete flag and the reason.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // A null or empty reason contributes nothing, so markers differing only in null versus
            // empty reason hash alike. Equals is not overridden, so this hash does not change
            // equality for this type.
            int hashCode = IsEnabled.GetHashCode();
            if (!string.IsNullOrEmpty(Reason))
            {
                // XOR with the reason's hash. A disabled marker with a reason therefore hashes
                // differently from a disabled marker without one.
                hashCode ^= Reason.GetHashCode();
            }

            return hashCode;
        }
    }
}
