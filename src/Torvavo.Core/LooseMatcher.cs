/*
 * Extension that reports whether any item in a sequence loosely matches a candidate. It stops at
 * the first hit, and an empty sequence gives false.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Torvavo.Core {
public static class LooseMatcher {
        public static bool ContainsLooseMatch<T>( this IEnumerable<T> collection, T matchCandidate ) where T : ILooselyMatch<T> {
            bool result = false;
            
            foreach( T item in collection ) {
                // The rule applied is the stored item's own LooseMatchFor, with the candidate as
                // its argument.
                if ( item.LooseMatchFor( matchCandidate ) ) {
                    result = true;
                    break;
                }
            }
            
            return result;
        }
}
}
