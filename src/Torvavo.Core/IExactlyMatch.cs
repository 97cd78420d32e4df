namespace Torvavo.Core
{
    /// <summary>
    /// Exact matches must have matches on name, return type, type parameters including params, out, ref, in 
    /// parameter names, and parameter modifiers.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IExactlyMatch<T>
    {
        bool ExactMatchFor(T other);
    }
}
