/*
 * Stand-in for the two attributes of the vendor's shared web-control assembly that the button
 * client-side events (009) carry: a description given by a resource key, and the argument list of
 * a client-side event handler for the designer.
 */
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}
	}
}

namespace Infragistics.WebUI.Design
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			Arguments = arguments;
		}

		public string Arguments { get; private set; }
	}
}
