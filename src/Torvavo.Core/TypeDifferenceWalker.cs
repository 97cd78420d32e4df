/*
 * Runs every registered type rule against an old and a new type declaration. The new declaration
 * is cast to its concrete kind so the matching Validate overload is chosen. Rules record their
 * findings in the type difference passed in, which the assembly walker then checks for changes.
 */
using System;
using System.Collections.Generic;
using Torvavo.Core.Introspection;
using Torvavo.Core.Rules;

namespace Torvavo.Core
{
    public class TypeDifferenceWalker : IWalkTypeDifferences
    {
        private List<IValidateTypeRule> typeValidationRules = new List<IValidateTypeRule>();

        public void Walk(ITypeDeclaration was, ITypeDeclaration isNow, IAssemblyDifference assemblyDifference, 
            ITypeDifference typeDifference, IProductReleaseProject project)
        {
            foreach (var validationRule in typeValidationRules)
            {
                // The switch sits inside the loop, so the taxonomy is rechecked for each rule;
                // with no rules registered, an Unknown taxonomy never throws.
                switch (isNow.Taxonomy)
                {
                    case TypeTaxonomy.Class:
                        // The overload is picked at compile time from the cast; if the declaration
                        // is not really that type, as yields null and the rule receives null.
                        validationRule.Validate(was, isNow as ClassDeclaration,
                                                typeDifference, project);
                        break;
                    case TypeTaxonomy.Interface:
                        validationRule.Validate(was, isNow as InterfaceDeclaration,
                                                typeDifference, project);
                        break;
                    case TypeTaxonomy.Enum:
                        validationRule.Validate(was, isNow as EnumTypeDeclaration,
                                                typeDifference, project);
                        break;
                    // Unknown or any unlisted taxonomy aborts the walk partway, so rules after the
                    // current one do not run.
                    case TypeTaxonomy.Unknown:
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        public void Add(IValidateTypeRule rule)
        {
            typeValidationRules.Add(rule);
        }
    }
}
