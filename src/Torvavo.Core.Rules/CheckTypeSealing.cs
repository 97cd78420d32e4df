/*
 * Flags a class that was unsealed in the earlier version and is sealed now, provided the project
 * reports changes. Unsealing is not reported. Nothing is reported for interfaces, enums or an
 * earlier declaration that was not a class.
 */
namespace Torvavo.Core.Rules
{
    using Torvavo.Core.Introspection;

    public class CheckTypeSealing: IValidateTypeRule
    {
        #region IValidateTypeRule Members

        public void Validate (ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnChanges)
            {
                return;
            }
            var oldClass = was as ClassDeclaration;
            if (oldClass != null && oldClass.IsSealed == false && isNow.IsSealed)
            {
                // The change is keyed on the new declaration itself rather than on its TypeName.
                typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.TypeSealed, isNow, "Class is now marked as sealed"));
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
