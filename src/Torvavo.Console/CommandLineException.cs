/*
 * Signals a malformed command line; Main logs its message and prints usage.
 */
using System;

namespace Torvavo.Console
{
	[Serializable]
	class CommandLineException : Exception
	{
		public CommandLineException() : base() {}
		public CommandLineException(string message) : base (message) { }
	}
}
