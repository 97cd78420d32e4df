/*
 * Detects a type whose kind differs between versions by asking the earlier declaration whether it
 * matches the new one. All three overloads funnel into one private check, so classes, interfaces
 * and enums are treated alike. Nothing happens unless the project reports changes.
 */
using System;

namespace Torvavo.Core.Rules
{
    using Torvavo.Core.Introspection;

    public class CheckTypeTaxonomy: IValidateTypeRule
    {
        #region IValidateTypeRule Members

        public void Validate (ITypeDeclaration was,ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            this.CheckTaxonomy(was, isNow, typeDifference, project);
        }

        public void Validate (ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            this.CheckTaxonomy(was, isNow, typeDifference, project);
        }

        public void Validate (ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            this.CheckTaxonomy(was, isNow, typeDifference, project);
        }

        #endregion

        private void CheckTaxonomy (ITypeDeclaration was, ITypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
        {
            if ( !project.ReportOnChanges)
            {
                return;
            }
            if (!was.MatchesType(isNow))
            {
                // The message embeds both Taxonomy values, old first, and the change is keyed on
                // the new TypeName.
                typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.TypeTaxonomy, isNow.TypeName, String.Format("Type was {0} is now {1}",was.Taxonomy, isNow.Taxonomy)));
            }
        }
    }
}
