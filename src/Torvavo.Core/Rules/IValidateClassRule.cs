/*
 * Contract for a rule given two class declarations and an ITypeDifference.
 */
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
    public interface IValidateClassRule
    {
        void Validate(ClassDeclaration first, ClassDeclaration second, ITypeDifference typeDifference);
    }
}
