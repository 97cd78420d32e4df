/*
 * Compares the interface lists of two versions of a class or interface and records each dropped
 * interface and each newly listed one as a separate unary change. The class and interface
 * overloads cast the earlier declaration to ReferenceTypeDeclaration and skip the check when that
 * fails, for example when an enum became a class. The enum overload does nothing. Removals are
 * gathered before additions, and each has its own project flag.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torvavo.Core.Rules
{
    using Torvavo.Core.Introspection;

    public class CheckTypeInterfaceChanges: IValidateTypeRule
    {
        #region IValidateTypeRule Members

        public void Validate (ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            var first = was as ReferenceTypeDeclaration;
            if (first != null)
            {
                this.CheckInterfaces(first, isNow, typeDifference, project);
            }
        }

        public void Validate (ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            var first = was as ReferenceTypeDeclaration;
            if (first != null)
            {
                this.CheckInterfaces(first, isNow, typeDifference, project);
            }
        }

        public void Validate (ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {

        }

        #endregion

        private void CheckInterfaces (ReferenceTypeDeclaration first, ReferenceTypeDeclaration second, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            if ( project.ReportOnRemovals )
            {
                // Except is a set difference by TypeName equality, so with old {A, B} and new {B,
                // C} only A is reported removed, and duplicates collapse to one entry.
                List<TypeName> removed = first.Interfaces.Except(second.Interfaces).ToList();
                if (removed.Any())
                {
                    foreach (TypeName name in removed)
                    {
                        typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.TypeInterfaceRemoved, name, "Interface removed"));
                    }
                }
            }
            if ( project.ReportOnAdditions)
            {
                // This is the same difference the other way round; for the example above it yields
                // only C.
                List<TypeName> additions = second.Interfaces.Except(first.Interfaces).ToList();
                if (additions.Any())
                {
                    foreach (TypeName name in additions)
                    {
                        typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.TypeInterfaceAdded, name, "Interface added"));
                    }
                }
            }
        }
    }
}
