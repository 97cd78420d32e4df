/*
 * Classifies a type declaration as enum, class or interface, or as Unknown.
 */
namespace Torvavo.Core
{
    public enum TypeTaxonomy
    {
		Unknown,
        Enum,
        Class,
        Interface
    }

}
