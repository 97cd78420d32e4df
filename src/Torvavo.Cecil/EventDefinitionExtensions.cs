/*
 * Converts a Cecil event into an EventDeclaration that carries its name, handler type, obsolete
 * marker and declaring type name.
 */
using Torvavo.Core.Introspection;
using Mono.Cecil;

namespace Torvavo.Cecil
{
    public static class EventDefinitionExtensions
    {
        public static EventDeclaration ToEventDeclaration(this EventDefinition e)
        {
            return new EventDeclaration(e.Name, e.EventType.ToTypeName(), e.BuildObsoleteMarker(), e.DeclaringType.ToTypeName());
        }
    }
}
