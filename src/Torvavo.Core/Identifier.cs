using System;

namespace Torvavo.Core
{
    /// <summary>
    /// The identity of a report: a new instance holds a fresh guid, which also serves as the topic id
    /// of a MAML page. A given value is kept exactly as given.
    /// </summary>
    public class Identifier
    {
        public Identifier()
            : this(Guid.NewGuid().ToString())
        {
        }

        public Identifier(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
