using System;

namespace Torvavo.Core
{
	/// <summary>
	/// Context of the diff change, such as an assembly, type, or method
	/// </summary>
    ///<remarks>
    /// Serialized in Xml and is public API.  Do not change type name.
    /// </remarks>
	public enum ChangeLevel
	{
		/// <summary>
		/// Unknown
		/// </summary>
		Unknown,
		/// <summary>
		/// Assembly
		/// </summary>
		Assembly,
		/// <summary>
		/// Type
		/// </summary>
		Type,
		/// <summary>
		/// Member
		/// </summary>
		Member
	}
}
