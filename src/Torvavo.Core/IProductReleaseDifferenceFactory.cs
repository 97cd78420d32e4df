/*
 * Creates the empty release-wide difference that the builder fills in.
 */
namespace Torvavo.Core
{
    public interface IProductReleaseDifferenceFactory
    {
        IProductReleaseDifference Create();
    }
}
