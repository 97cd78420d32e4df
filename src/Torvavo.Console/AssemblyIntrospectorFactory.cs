using System;
using Torvavo.Core.Introspection;
using Torvavo.Cecil;

namespace Torvavo.Console
{
	/// <summary>
	///   Creates a new introspector for the torvavo.
	/// </summary>
	public static class AssemblyIntrospectorFactory
	{
		/// <summary>
		/// Stays null until a caller assigns one; the getter falls back to a Mono.Cecil
		/// introspector.
		/// </summary>
		private static IAssemblyIntrospector introspector;

		/// <summary>
		///   Gets or sets the assembly introspectior being used.
		/// </summary>
		public static IAssemblyIntrospector Introspector
		{
			// The fallback is not stored, so every read while unset returns a fresh instance.
			get { return introspector ?? new MonoCecilAssemblyIntrospector(); }
			set { introspector = value; }
		}
	}
}
