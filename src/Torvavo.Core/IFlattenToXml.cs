/*
 * Implemented by results that render themselves as an XML string.
 */
namespace Torvavo.Core
{
    public interface IFlattenToXml
    {
        string ToXml();
    }
}
