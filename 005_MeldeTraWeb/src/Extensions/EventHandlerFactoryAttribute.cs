/*
 * Marker attribute, allowed once per class and not inherited by subclasses; it carries no data.
 */
using System;

namespace MeldeTra.Web.Extensions
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class EventHandlerFactoryAttribute : Attribute
    {
        public EventHandlerFactoryAttribute() : base()
        {
        }
    }

}
