/*
 * Holds a message with its category and level; the private setters fix all three at construction,
 * so later code can only read them.
 */
using System;

namespace Torvavo.Core
{
    [Obsolete("Not sure if we need this now")]
    public class Change
    {
        public Change(string message, ChangeCategory category, ChangeLevel level)
        {
            Message = message;
            Category = category;
            Level = level;
        }

        public string Message { get; private set; }

        public ChangeCategory Category { get; private set; }

        public ChangeLevel Level { get; private set; }

    }
}
