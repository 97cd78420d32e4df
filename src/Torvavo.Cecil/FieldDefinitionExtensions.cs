/*
 * Decides which Cecil fields are visible to callers or derived types, and converts a field into a
 * FieldDeclaration that is flagged when the field is protected.
 */
using Torvavo.Core.Introspection;
using Mono.Cecil;

namespace Torvavo.Cecil
{
    public static class FieldDefinitionExtensions
    {
        public static FieldDeclaration ToFieldDeclaration(this FieldDefinition field)
        {
            return new FieldDeclaration(field.Name, field.FieldType.ToTypeName(), field.BuildObsoleteMarker(), field.DeclaringType.ToTypeName())
            {
                IsProtected = field.IsProtectedField()
            };
        }
        public static bool IsIncluded(this FieldDefinition field)
        {
            return field.IsPublicField() || field.IsProtectedField();
        }
        public static bool IsPublicField(this FieldDefinition field)
        {
            // Special-name fields fail both the public and the protected checks, so they never
            // reach a declaration.
            if (field.IsSpecialName)
            {
                return false;
            }
            return field.IsPublic;
        }
        public static bool IsProtectedField(this FieldDefinition field)
        {
            if (field.IsSpecialName)
            {
                return false;
            }
            // Family, FamilyAndAssembly and FamilyOrAssembly are protected, private protected and
            // protected internal, and all three count as protected.
            return field.IsFamily || field.IsFamilyAndAssembly || field.IsFamilyOrAssembly;
        }
    }
}
