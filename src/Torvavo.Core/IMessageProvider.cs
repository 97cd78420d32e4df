/*
 * Supplies message text, which UnaryTypeChange copies into its own Message.
 */
namespace Torvavo.Core
{
    public interface IMessageProvider
    {
        string Message { get; }
    }
}
