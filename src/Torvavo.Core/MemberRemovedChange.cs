namespace Torvavo.Core
{
	using System.Xml.Serialization;

    /// <summary>
    /// Represents a removed change
    /// </summary>
    [System.Obsolete("Not used")]
    public sealed class MemberRemovedChange
    {
	    /// <summary>
	    /// Initializes a new instance of the <see cref="MemberRemovedChange"/> class.
	    /// </summary>
		public MemberRemovedChange()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MemberRemovedChange"/> class.
		/// </summary>
		/// <param name="provider">The provider.</param>
        public MemberRemovedChange(ISourceCodeProvider provider)
        {
            // There is no message here, so Code is the only value saved as an XML attribute; a
            // null provider throws here.
            Code = provider.ToCode();
        }

		/// <summary>
		/// Gets or sets the code.
		/// </summary>
		/// <value>The code.</value>
		[XmlAttribute("Code")]
		public string Code { get; set; }

        /// <summary>
        /// Returns the string representation of the instance
        /// </summary>
        public override string ToString()
        {
            // The tag is fixed; for Code "M()" this gives "M() [Removed]", and a null Code gives "
            // [Removed]".
            return Code + " [Removed]";
        }
    }
}
