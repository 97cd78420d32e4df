/*
 * Renders a closed generic instance as a readable name, with its type arguments in angle brackets.
 */
using Mono.Cecil;
using System.Collections.Generic;

namespace Torvavo.Cecil
{
    public static class GenericInstanceTypeExtensions
    {
        public static string GenericTypeName(this GenericInstanceType git)
        {
            if (git.IsGenericInstance)
            {
                // The arity suffix is cut off and the arguments' simple names are joined with
                // commas and no spaces, so List`1 closed over String becomes List<String>;
                // argument names carry no namespace.
                return string.Format("{0}<{1}>", git.Name.NonGenericName(), string.Join(",", git.GenericArguments()));
            }
            return git.Name;
        }

        static IEnumerable<string> GenericArguments(this GenericInstanceType git)
        {
            var names = new List<string>();

            if (git.GenericArguments.Count > 0)
            {
                foreach (var p in git.GenericArguments)
                {
                    names.Add(p.Name);
                }
            }

            return names;
        }
    }
}
