namespace Infragistics.WebUI.UltraWebNavigator {
	using System;
	using System.Web;
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	
	/// <summary>
	/// <p class="body">Extends the SimpleImage class and provides additional functionality for the Spacer control.</p>
	/// </summary>
	/// <remarks>
	///<para class="body">This class takes all the properties of the Infragistics.WebUI.WebControls.SimpleImage class and adds 
	/// additional properties and methods to enhance the functionality of a spacer image. </para>	
	/// <para class="body">The spacer control is basically const image with the ability to control how large the space is. 
	/// This control provides properties for setting the height and width of the spacer image.</para>	
	/// <para class="body">The SpacerImage class is derived from the UltraWebControl class. For a description 
	/// of additional properties exposed by this class, see the UltraWebControl web server control.</para>	
	///
	/// </remarks>
	/// <seealso cref="Infragistics.WebUI.UltraWebNavigator.SpacerImage"/>
	/// <seealso cref="Infragistics.WebUI.WebControls.SimpleImage"/>
	/// <requiredInheritance type="Infragistics.WebUI.UltraWebNavigator.SpacerImage"/>	
	///
	/// <example>
	/// 	/// <p><strong>.NET</strong></p>
	/// <code title="Example" description="This example demonstrates how to dynamically create a Spacer control.">
	///&lt;%/ Add the tree add spacer icons to the tree. %&gt;
	///&lt;%/ spacers at the root level - regular node padding %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage3" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;&lt;UNWControls:spacerimage id="Spacerimage8" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///
	///&lt;%/ space between nodes at the root level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage27" runat="server" height="3pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&lt;%/ spacers at the second level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage4" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage9" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage12" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage15" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;%/ space between nodes at the second level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage28" runat="server" height="2pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&lt;%/ spacers at the third level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage5" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage10" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage13" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage16" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage19" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage21" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;%/ space between nodes at the third level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage29" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&lt;%/ spacers at the fourth level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage6" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage11" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage14" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage17" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage20" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage22" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage24" runat="server" height="1pt" width="73pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage26" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;%/ space between nodes at the fourth level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage30" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&lt;%/ spacers at the fifth level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage7" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage18" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage23" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage25" runat="server" height="1pt" width="73pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///
	///&lt;%/ space between nodes at the fourth level %&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage31" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	/// </code>
	///	/// <p><strong>VB</strong></p>
	/// <code title="Example" description="This example demonstrates how to dynamically create a Spacer control.">
	///&#39; Add the tree add spacer icons to the tree.
	///&#39; spacers at the root level - regular node padding
	///&lt;UNWControls:spacerimage id="Spacerimage3" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;&lt;UNWControls:spacerimage id="Spacerimage8" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///
	///&#39; space between nodes at the root level
	///&lt;UNWControls:spacerimage id="Spacerimage27" runat="server" height="3pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&#39; spacers at the second level
	///&lt;UNWControls:spacerimage id="Spacerimage4" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage9" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage12" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage15" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&#39; space between nodes at the second level
	///&lt;UNWControls:spacerimage id="Spacerimage28" runat="server" height="2pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&#39; spacers at the third level
	///&lt;UNWControls:spacerimage id="Spacerimage5" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage10" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage13" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage16" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage19" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage21" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&#39; space between nodes at the third level
	///&lt;UNWControls:spacerimage id="Spacerimage29" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&#39; spacers at the fourth level
	///&lt;UNWControls:spacerimage id="Spacerimage6" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage11" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage14" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage17" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage20" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage22" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage24" runat="server" height="1pt" width="73pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage26" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&#39; space between nodes at the fourth level
	///&lt;UNWControls:spacerimage id="Spacerimage30" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	///&#39; spacers at the fifth level
	///&lt;UNWControls:spacerimage id="Spacerimage7" runat="server" height="1pt" width="20pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage18" runat="server" height="1pt" width="38pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage23" runat="server" height="1pt" width="55pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///&lt;UNWControls:spacerimage id="Spacerimage25" runat="server" height="1pt" width="73pt"&gt;&lt;/UNWControls:spacerimage&gt;
	///
	///&#39; space between nodes at the fourth level
	///&lt;UNWControls:spacerimage id="Spacerimage31" runat="server" height="1pt" width="1px"&gt;&lt;/UNWControls:spacerimage&gt; 
	///
	/// </code>
	/// </example>
	///<propgroup>
	/// <group type="Style Properties">
    /// <see cref="Infragistics.WebUI.UltraWebNavigator.SpacerImage.Width"/>
    /// </group>
	/// </propgroup>
	public class SpacerImage : SimpleImage {

	/* public constructors */
		
		/// <summary>
		/// Initalizes a new instance of the Infragistics.WebUI.UltraWebNavigator.SpacerImage class.
		/// </summary>
		public SpacerImage() {
		}

		internal SpacerImage( IProvideImageDirectoryResolution imageUrlResolutionProvider )
			: base( imageUrlResolutionProvider ) {

		}

		internal SpacerImage( IProvideImageDirectoryResolution imageUrlResolutionProvider, bool isTrackingViewState )
			: base( imageUrlResolutionProvider, isTrackingViewState ) {
			
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		[LocalizedDescription("LD_XPSpacerWidth")]
		[DefaultValue(typeof(Unit), @"25px")]
		[NotifyParentProperty(true)]                    
		public virtual Unit Width {
			get {
				object savedValue = ViewState["width"];
				return (savedValue is Unit) ? (Unit) savedValue : defaultWidth;
			}
			set {
				ViewState["width"] = value;
			}
		}

		/// <summary>
		/// Determines if the value of the <see cref="Width"/> property would be serialized for the current control.
		/// </summary>
		/// <returns>True if the value of the <see cref="Width"/> property would be serialized.</returns>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeWidth() {
			return this.Width != defaultWidth;
		}
	

		#region Obsolete

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize() {
			return base.ShouldSerialize() || this.ShouldSerializeWidth();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsEmpty() {
			return base.IsEmpty() && !this.ShouldSerializeWidth();
		}

		/// <summary>
		/// Resets the class to its original state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Reset() {
			base.Reset();
            this.Width = defaultWidth;
		}

		#endregion Obsolete

		/// <summary>
		/// Writes the HTML text for the Styles into the Text Writer that 
		/// is sent to the browser.
		/// </summary>
		protected override void OnRenderAdditionalProperties(HtmlTextWriter writer) {
			base.OnRenderAdditionalProperties( writer );

			if (!this.Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());
		}

		private static readonly Unit defaultWidth = Unit.Pixel(25);
	}

}
