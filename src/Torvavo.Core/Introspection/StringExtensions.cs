/*
 * String helpers for dotted type names. They split a name at its last dot into namespace and short
 * name, join the two back together, and strip or escape characters for display.
 */
using System;

namespace Torvavo.Core.Introspection {
    public static class StringExtensions {
        public static string NamespaceOf(this string fullyQualifiedName) {
            int index = fullyQualifiedName.LastIndexOf('.');
            
            // For "A.B.C", the index is 3, giving "A.B" here and "C" below. The test is > 0, so a
            // leading dot as in ".Foo" counts as no namespace: NamespaceOf gives empty and
            // NameWithoutNamespace returns ".Foo" whole.
            if (index > 0) {                
                return fullyQualifiedName.Substring(0, index);
            }

            return string.Empty;
        }

        public static string NameWithoutNamespace(this string fullyQualifiedName) {
            int index = fullyQualifiedName.LastIndexOf('.');

            if (index > 0) {
                return fullyQualifiedName.Substring(index + 1);
            }

            return fullyQualifiedName;
        }

        public static string FullyQualifyName(this string typeName, string namespaceName) {
            // A null or empty namespace leaves the name bare, so "Foo" with "" stays "Foo" rather
            // than ".Foo".
            if (string.IsNullOrEmpty(namespaceName)) {
                return typeName;
            }

            return string.Format("{0}.{1}", namespaceName, typeName);
        }

        public static string CleanTypeName(this string fullyQualifiedName) {
            // Removes every ampersand, so "Int32&" becomes "Int32".
            return fullyQualifiedName.Replace("&", string.Empty);
        }

        public static string HtmlSafeTypeName(this string fullyQualifiedName) {
            // Only angle brackets are escaped; other HTML-special characters pass through
            // unchanged.
            return fullyQualifiedName.Replace("<", "&lt;").Replace(">", "&gt;");
        }
    }
}
