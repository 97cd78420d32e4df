/*
 * Converts a Cecil property into a PropertyDeclaration that records its type, obsolete marker,
 * declaring type and whether its getter and setter are public; the type walker uses those two
 * flags to decide whether to include the property.
 */
using Torvavo.Core.Introspection;
using Mono.Cecil;

namespace Torvavo.Cecil
{
    public static class PropertyDefinitionExtensions
    {
        public static PropertyDeclaration ToPropertyDeclaration(this PropertyDefinition property)
        {
            return new PropertyDeclaration(property.Name, property.PropertyType.ToTypeName(), property.BuildObsoleteMarker(), property.DeclaringType.ToTypeName())
            {
                HasPublicGetter = property.HasPublicGetter(),
                HasPublicSetter = property.HasPublicSetter()
            };
        }
    }
}
