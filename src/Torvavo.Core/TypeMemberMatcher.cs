/*
 * Set-style comparisons between an earlier and a later list of members. Removed means an item in
 * earlier with no exact match in later, and added is the reverse. Obsolete filters the later list
 * by its flag, and the matching overloads keep earlier properties or fields that have a loose
 * match in later. Each result is a new Collection in the scanned list's order, and duplicates in
 * that list are kept.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    public static class TypeMemberMatcher
    {
        /// <summary>
        /// Each earlier item scans the whole later list, so the cost is the product of both
        /// lengths; for example, 10 earlier and 20 later items make up to 200 checks.
        /// </summary>
        public static Collection<T> FindRemovedMembers<T>(this IEnumerable<T> later, IEnumerable<T> earlier)
            where T : IExactlyMatch<T>
        {
            var removed = new Collection<T>();
            
            foreach (var declaration in earlier)
            {
                if (ExactMatcher.ContainsExactMatch(later, declaration) == false)
                {
                    removed.Add(declaration);
                }
            }

            return removed;
        }

        /// <summary>
        /// The receiver is still the later list; only the direction of the scan is reversed.
        /// </summary>
        public static Collection<T> FindAddedMembers<T>(this IEnumerable<T> later, IEnumerable<T> earlier)
            where T : IExactlyMatch<T>
        {
            var added = new Collection<T>();
            
            foreach (var declaration in later)
            {
                if (ExactMatcher.ContainsExactMatch(earlier, declaration) == false)
                {
                    added.Add(declaration);
                }
            }

            return added;
        }

        public static Collection<T> FindObsoleteMembers<T>(this IEnumerable<T> later)
            where T : ITypeMember
        {
            var obsolete = new Collection<T>();
            
            foreach (var declaration in later)
            {
                if (declaration.IsObsolete)
                {
                    obsolete.Add(declaration);
                }
            }

            return obsolete;
        }

        /// <summary>
        /// Returns the earlier declarations, not their later counterparts.
        /// </summary>
        public static Collection<PropertyDeclaration> FindMatchingMembers(this IEnumerable<PropertyDeclaration> later, IEnumerable<PropertyDeclaration> earlier)
        {
            var matches = new Collection<PropertyDeclaration>();

            foreach (var declaration in earlier)
            {
                if (LooseMatcher.ContainsLooseMatch(later, declaration))
                {
                    matches.Add(declaration);
                }
            }

            return matches;
        }

        /// <summary>
        /// Same as the property overload, but for fields.
        /// </summary>
        public static Collection<FieldDeclaration> FindMatchingMembers(this IEnumerable<FieldDeclaration> later, IEnumerable<FieldDeclaration> earlier)
        {
            var matches = new Collection<FieldDeclaration>();

            foreach (var declaration in earlier)
            {
                if (LooseMatcher.ContainsLooseMatch(later, declaration))
                {
                    matches.Add(declaration);
                }
            }

            return matches;
        }
    }
}
