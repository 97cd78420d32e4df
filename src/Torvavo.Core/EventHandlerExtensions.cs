using System;

namespace Torvavo.Core
{
    /// <summary>
    /// Raises an event only when it has handlers, so callers need no null check.
    /// </summary>
    public static class EventHandlerExtensions
    {
        public static void Fire(this EventHandler handler, object sender)
        {
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        public static void Fire<T>(this EventHandler<T> handler, object sender, T e)
            where T : EventArgs
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
