/*
 * Contract for a rule taking two interface declarations and an ITypeDifference.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public interface IValidateInterfaceRule
    {
        void Validate(InterfaceDeclaration first, InterfaceDeclaration second, ITypeDifference typeDifference);
    }
}
