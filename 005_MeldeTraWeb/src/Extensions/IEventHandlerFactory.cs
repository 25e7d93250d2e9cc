/*
 * Contract for objects that attach handlers to a supplied Events instance.
 */
namespace MeldeTra.Web.Extensions
{
    public interface IEventHandlerFactory
    {
        void AttachHandler(Events events);
    }
}
