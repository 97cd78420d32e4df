/*
 * Carries one progress message, fixed when the object is created.
 */
namespace Torvavo.Core
{
    public class ProgressIndication
    {
        public ProgressIndication(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }
}
