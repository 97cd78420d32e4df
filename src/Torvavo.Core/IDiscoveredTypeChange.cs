/*
 * A change found on a type, exposing its reason category.
 */
namespace Torvavo.Core
{
    public interface IDiscoveredTypeChange
    {
        TypeChangeReason Reason { get; }
    }
}
