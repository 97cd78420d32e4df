namespace Torvavo.Core
{
    /// <summary>
    /// Used to match parameter types and return types, taking in to
    /// consideration params, out, and ref arguments.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ILooselyMatch<T>
    {
        bool LooseMatchFor(T other);
    }
}
