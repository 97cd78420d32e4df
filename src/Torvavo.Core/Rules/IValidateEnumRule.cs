/*
 * Contract for a rule given two enum declarations and an ITypeDifference.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public interface IValidateEnumRule
    {
        void Validate(EnumTypeDeclaration first, EnumTypeDeclaration second, ITypeDifference typeDifference);
    }
}
