/*
 * Turns a Cecil type reference into a TypeName made of its namespace and a readable simple name.
 * Closed generic instances show their type arguments, open generic definitions show their
 * parameter names, and by-reference types lose their ampersand; any other type keeps Cecil's Name
 * unchanged.
 */
using Mono.Cecil;
using Torvavo.Core.Introspection;
using System.Collections.Generic;

namespace Torvavo.Cecil
{
    public static class TypeReferenceExtensions
    {
        public static TypeName ToTypeName(this TypeReference typeReference)
        {
            var ns = new Namespace(typeReference.Namespace);
            var name = new Name(typeReference.Name);

            var git = typeReference as GenericInstanceType;
            if (git == null)
            {
                // An open definition such as Dictionary`2 becomes Dictionary<TKey,TValue>, using
                // the declared parameter names.
                if (typeReference.HasGenericParameters)
                {
                    name = new Name(typeReference.GenericTypeName());
                }
                else if (typeReference.IsByReference)
                {
                    name = new Name(typeReference.ByReferenceTypeName());
                }
            }
            else
            {
                // Generic instances are formatted with their actual type arguments, giving names
                // such as List<String>.
                name = new Name(git.GenericTypeName());
            }

            return new TypeName(ns, name);
        }

        
        static string GenericTypeName(this TypeReference typeReference)
        {
            // The arity suffix is removed before the parameter names are appended, joined by
            // commas without spaces.
            return string.Format("{0}<{1}>", typeReference.Name.NonGenericName(), string.Join(",", typeReference.GenericParameterNames()));
        }
        static string ByReferenceTypeName(this TypeReference typeReference)
        {
            return typeReference.Name.NonByReferenceName();
        }
        static IEnumerable<string> GenericParameterNames(this TypeReference typeReference)
        {
            var names = new List<string>();

            if (typeReference.GenericParameters.Count > 0)
            {
                foreach (var p in typeReference.GenericParameters)
                {
                    names.Add(p.Name);
                }
            }

            return names;
        }
    }
}
