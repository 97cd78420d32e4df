/*
 * Ordered list of event declarations with plain Collection behaviour.
 */
using System.Collections.ObjectModel;

namespace Torvavo.Core.Introspection {
    public class EventDeclarationCollection : Collection<EventDeclaration> { }
}
