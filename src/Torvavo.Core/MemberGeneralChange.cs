namespace Torvavo.Core
{
	using System.Xml.Serialization;

    /// <summary>
    /// Represents a generic member change
    /// </summary>
    [System.Obsolete("Not used")]
    public sealed class MemberGeneralChange
    {
	    /// <summary>
	    /// Initializes a new instance of the <see cref="MemberGeneralChange"/> class.
	    /// </summary>
		public MemberGeneralChange()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberGeneralChange"/> class.
		/// </summary>
		/// <param name="provider">The provider.</param>
		/// <param name="message">the message</param>
        public MemberGeneralChange(ISourceCodeProvider provider, string message)
        {
            // The provider is dereferenced without a check, so a null provider throws here; the
            // parameterless constructor is what XML deserialization uses.
            Code = provider.ToCode();
            Message = message;
        }

		/// <summary>
		/// Gets or sets the code.
		/// </summary>
		/// <value>The code.</value>
		[XmlAttribute("Code")]
		public string Code { get; set; }

		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>The message.</value>
		[XmlAttribute("Message")]
		public string Message { get; set; }

        /// <summary>
        /// Returns the string representation of the instance
        /// </summary>
        public override string ToString()
        {
            // A null or empty message falls back to the fixed tag, so a message of "" prints the
            // same as no message.
            if (!string.IsNullOrEmpty(Message))
                return Code + " [" + Message + "]";

            // For Code "M()" with no message this gives "M() [Obsolete]".
            return Code + " [Obsolete]";
        }
    }
}
