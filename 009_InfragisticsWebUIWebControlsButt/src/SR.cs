/*
 * The strings of the Buttons assembly, read from its Strings resource.
 */
using System.Resources;

namespace Infragistics.WebUI.WebControls.Buttons
{
	internal sealed class SR
	{
		static readonly ResourceManager resources = new ResourceManager("Infragistics.WebUI.WebControls.Buttons.Strings", typeof(SR).Assembly);

		public static string GetString(string name)
		{
			return resources.GetString(name) ?? name;
		}
	}
}
