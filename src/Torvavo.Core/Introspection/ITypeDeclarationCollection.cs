/*
 * Compares two collections of type declarations by type name alone, using
 * ITypeDeclarationNameComparer. It returns sorted lists of the names both collections share, or of
 * the names found here but not in the other collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Torvavo.Core.Introspection
{
    public class ITypeDeclarationCollection : Collection<ITypeDeclaration>
    {

        public ICollection<TypeName> InCommonWith(ITypeDeclarationCollection other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Intersect keeps each match only once, taking it from this collection. For example,
            // names {A, B, B} here and {B, C} there give just B.
            var intersection = this.Intersect(other, new ITypeDeclarationNameComparer());
            var result = new List<TypeName>();
            if (intersection.Count() > 0)
            {
                foreach (var declaration in intersection)
                {
                    result.Add(declaration.TypeName);
                }
            }
            // Sorting uses TypeName's own ordering, so the result does not depend on the order of
            // either collection.
            result.Sort();
            return result;
        }


        public ICollection<TypeName> DifferencesFrom(ITypeDeclarationCollection other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            // Except also drops duplicates, so {A, A, B} here against {B} there gives a single A.
            var difference = this.Except(other, new ITypeDeclarationNameComparer());
            var result = new List<TypeName>();
            if (difference.Count() > 0)
            {
                foreach (var declaration in difference)
                {
                    result.Add(declaration.TypeName);
                }
            }
            result.Sort();
            return result;
        }


    }
}
