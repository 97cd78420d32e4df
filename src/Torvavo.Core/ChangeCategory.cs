namespace Torvavo.Core
{
	/// <summary>
	/// Key compatibility category
	/// </summary>
    ///<remarks>
    /// Serialized in Xml and is public API.  Do not change type name.
    /// </remarks>
	public enum ChangeCategory
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,
		/// <summary>
        /// A breaking change is a change that renders the previous SCM revision 
        /// binary incompatible and will cause program failure. A minor change 
        /// does not but, if paired with a minor or point release, can cause 
        /// confusion to the developer and lead to lacking of expected behavior.
		/// </summary>
		Breaking,
		/// <summary>
		/// Non-Breaking change
		/// </summary>
		NonBreaking,
	}
}
