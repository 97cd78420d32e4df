/*
 * Reports a change of base class between two versions of a class, as a binary change that carries
 * the old and new base types. It acts only when the project reports changes and the earlier
 * declaration was a class that derived from something. Gaining a base type yields nothing, and so
 * do the interface and enum overloads.
 */
namespace Torvavo.Core.Rules
{
    using Torvavo.Core.Introspection;

    public class CheckTypeDerivation: IValidateTypeRule
    {
        #region IValidateTypeRule Members

        public void Validate (ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnChanges)
            {
                return;
            }
            var oldClass = was as ClassDeclaration;
            // If the earlier declaration was not a class, the cast yields null and nothing is
            // checked.
            if (oldClass != null && oldClass.IsSubclass)
            {
                if (isNow.IsSubclass)
                {
                    if (oldClass.BaseType != isNow.BaseType)
                    {
                        typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.TypeInheritance, oldClass.BaseType, isNow.BaseType, new BaseTypeChangeMessageProvider(oldClass.BaseType, isNow.BaseType)));
                    }
                }
                else
                {
                    // The class is no longer a subclass, so the message provider gets only the old
                    // base type.
                    typeDifference.IdentifiedChange(new BinaryTypeChange(TypeChangeReason.TypeInheritance, oldClass.BaseType, isNow.BaseType, new BaseTypeChangeMessageProvider(oldClass.BaseType)));
                }
            }
        }

        public void Validate (ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {

        }

        public void Validate (ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {

        }

        #endregion
    }
}
