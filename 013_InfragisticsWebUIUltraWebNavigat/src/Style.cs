namespace Infragistics.WebUI.UltraWebNavigator {
	/// <summary>
	/// <p class="body">Stores the Style properties for the UltraWebNavigator Web Server control.</p>
	/// </summary>
	/// <remarks>
	/// <p class="body">The Style object encapsulates Web Style properties including Font object and BackColor.</p>
	/// </remarks>
	/// <requiredInheritance type="Infragistics.WebUI.UltraWebNavigator.Style"/>
    public class Style : Infragistics.WebUI.Shared.Style {

		/* public constructors */
		
		/// <summary>
		/// Initializes a new instance of the Infragistics.WebUI.UltraWebNavigator.Style class.
		/// </summary>
		public Style() : base() {}

		/* public methods */
		
		/// <summary>
		/// Returns a textual representation of the current state of the object.
		/// </summary>
		public override string ToString() {
			return CssClass;
		}
	}

}
