/*
 * Strips metadata suffixes from type names: the generic arity marker and the by-reference
 * ampersand.
 */
namespace Torvavo.Cecil
{
    public static class StringExtensions
    {
        public static string NonGenericName(this string name)
        {
            var nonGeneric = name;

            // '`' is the generic parameter count marker.
            var backQuote = name.IndexOf("`");
            // Everything from the backquote on is dropped, so List`1 becomes List; a name with no
            // backquote, or one that starts with it, is returned unchanged.
            if (backQuote > 0)
            {
                nonGeneric = name.Substring(0, backQuote);
            }
            return nonGeneric;
        }

        public static string NonByReferenceName(this string name)
        {
            var rawName = name;

            var idx = name.IndexOf("&");
            // String& becomes String, since only the text before the first ampersand is kept.
            if (idx > 0)
            {
                rawName = name.Substring(0, idx);
            }

            return rawName;
        }
    }
}
