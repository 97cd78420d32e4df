/*
 * Builds message text for a changed base type, or for a lost base type when no new one is given.
 */
using System;
using System.Linq;

using Torvavo.Core;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class BaseTypeChangeMessageProvider : IMessageProvider
	{
		public BaseTypeChangeMessageProvider(TypeName was)
		{
			Was = was;
			IsNow = null;
		}

		public BaseTypeChangeMessageProvider(TypeName was, TypeName isNow)
		{
			Was = was;
			IsNow = isNow;
		}

		public TypeName Was { get; set; }
		public TypeName IsNow { get; set; }

		public string Message
		{
			get
			{
				// A null IsNow, which the one-argument constructor sets, selects the
				// no-longer-derived wording.
				if (IsNow == null)
					return string.Format("Type no longer derived from {0}.", Was.ToString());
				else
					return string.Format("Base type changed from {0} to {1}", Was.ToString(), IsNow.ToString());
			}
		}
	}
}
