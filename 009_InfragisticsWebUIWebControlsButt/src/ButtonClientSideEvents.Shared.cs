/*
 * Holds the names of browser-side script handlers for a button's events, each stored as a string
 * under a short key in a lazily created StateBag. The ASP.NET state machinery drives persistence
 * through the IStateManager members: TrackViewState marks later changes as dirty, SaveViewState
 * hands back the bag's saved state, and LoadViewState restores it into a new or existing bag.
 * HasData, Copy and ToString all check first whether the bag holds anything, so reading an empty
 * instance never creates a bag. Reset empties the bag but leaves tracking on.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;


namespace Infragistics.WebUI.WebControls.Buttons
{
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;


	public class ButtonClientSideEvents : IStateManager  
	{
		#region Private Constants

		/// <summary>
		/// Each event has its own distinct key in the shared StateBag. Changing a key means state
		/// saved under the old key is no longer read back.
		/// </summary>
		private const string InitializeID		   = "A";
		private const string ClickID			   = "B";
		private const string PaintID			   = "C";
		private const string KeyDownID			   = "D";
		private const string KeyUpID			   = "E";
		private const string BlurID				   = "F";
		private const string FocusID			   = "H";
		private const string MouseDownID		   = "G";
		private const string MouseUpID			   = "K";
		private const string MouseMoveID		   = "L";
		private const string MouseOutID			   = "M";
		private const string MouseOverID		   = "N";
		/// <summary>
		/// Type name given to every Editor attribute below, so design time can load the handler
		/// editor without a compile-time reference to its assembly.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion

		#region Constructors

		public ButtonClientSideEvents()
		{
		}

		/// <summary>
		/// Passing true starts tracking at once, so handler values set right after construction are
		/// marked dirty and included in SaveViewState.
		/// </summary>
		internal ButtonClientSideEvents ( bool isTrack )
		{
			if ( isTrack )
			{
				((IStateManager)this).TrackViewState();
			}
		}
		#endregion //Constructors

		#region ClientSideEvent Support

		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_Initialize"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton")
		]
		public string Initialize
		{
			// The getter goes through the ViewState property and so creates an empty bag if none
			// exists. A missing or non-string entry reads as an empty string, never null. The
			// other eleven event properties follow the same pattern with their own keys.
			get
			{
				object val = ViewState[ButtonClientSideEvents.InitializeID];
				return val is string ? (string)val : string.Empty;
			}
			// The value is stored as given under this event's key. If tracking is on, the entry is
			// marked dirty and survives the next postback.
			set
			{
				ViewState[ButtonClientSideEvents.InitializeID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_Click"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string Click
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.ClickID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.ClickID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_Paint"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string Paint
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.PaintID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.PaintID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_KeyDown"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string KeyDown
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.KeyDownID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.KeyDownID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_KeyUp"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string KeyUp
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.KeyUpID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.KeyUpID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_Focus"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string Focus
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.FocusID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.FocusID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_Blur"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string Blur
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.BlurID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.BlurID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_MouseDown"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string MouseDown
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.MouseDownID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.MouseDownID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_MouseUp"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string MouseUp
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.MouseUpID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.MouseUpID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_MouseMove"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string MouseMove
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.MouseMoveID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.MouseMoveID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_MouseOut"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string MouseOut
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.MouseOutID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.MouseOutID] = value;
			}
		}
		
		[
		Infragistics.WebUI.Shared.LocalizedDescription("LD_ClientSideEvents_MouseOver"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(ClientSideEventEditor, typeof(UITypeEditor)),
		ClientSideEventArguments("oButton, oEvent")
		]
		public string MouseOver
		{
			get
			{
				object val = ViewState[ButtonClientSideEvents.MouseOverID];
				return val is string ? (string)val : string.Empty;
			}
			set
			{
				ViewState[ButtonClientSideEvents.MouseOverID] = value;
			}
		}
		#endregion //ClientSideEvent Support

		#region ToString Override

		/// <summary>
		/// Overriding ToString here in order to show something useful in the designer
		/// when any client-side event handler has been set.
		/// </summary>
		/// <returns>A localized note when handlers are set; otherwise an empty string.</returns>
		public override string ToString()
		{
			// Stays empty when no handler is set, so the designer shows nothing for an unused set
			// of events.
			string str = string.Empty;

			if (this.HasData())
			{ 
				try
				{
					// A missing resource is swallowed, and ToString then returns the empty string
					// instead of throwing.
					str = SR.GetString("Button_ToString_HasData");
				}
				catch (System.Resources.MissingManifestResourceException)
				{
				}
			}

			return str;
		}

		#endregion //ToString Override

		#region Reset

		public void Reset()
		{
			// The null check keeps Reset from creating a bag just to clear it. The tracking flag
			// is left as it is, so handlers set after a Reset are still tracked.
			if (null != this.viewState)
			{ 
				this.viewState.Clear();
			}
		}
		#endregion //Reset

		#region HasData

		internal bool HasData()
		{
			// Checking first skips the property getters, which would otherwise create an empty bag
			// on an instance that never held data.
			if ( !IsDataPossible( this ) )
				return false;

			// True if at least one of the twelve handlers is non-empty. A bag whose entries are
			// all empty strings still gives false.
			return (this.Initialize.Length > 0 ||
				this.Click.Length > 0 ||
				this.Blur.Length > 0 ||
				this.Focus.Length > 0 ||
				this.KeyDown.Length > 0 ||
				this.KeyUp.Length > 0 ||
				this.MouseDown.Length > 0 ||
				this.MouseMove.Length > 0 ||
				this.MouseOut.Length > 0 ||
				this.MouseUp.Length > 0 ||
				this.MouseOver.Length > 0 ||
				this.Paint.Length > 0);
		}

		#endregion //HasData

		#region Copy

		/// <summary>
		/// Overwrites all twelve handlers, including with empty strings. Example: if the target has
		/// Click "a" and the source has only Blur "b", the target ends with Blur "b" and Click
		/// empty.
		/// </summary>
		public void Copy(ButtonClientSideEvents evts)
		{
			// A null or empty source returns early, so the target keeps its existing handlers
			// instead of having them cleared.
			if ( !IsDataPossible( evts ) )
				return;

			this.Initialize = evts.Initialize;
			this.Click = evts.Click;
			this.KeyUp = evts.KeyUp;
			this.KeyDown = evts.KeyDown;
			this.Blur = evts.Blur;
			this.Focus = evts.Focus;
			this.MouseDown = evts.MouseDown;
			this.MouseMove = evts.MouseMove;
			this.MouseOut = evts.MouseOut;
			this.MouseUp = evts.MouseUp;
			this.MouseOver = evts.MouseOver;
			this.Paint = evts.Paint;
		}
		
		#endregion //Copy

		#region IsDataPossible
		
		/// <summary>
		/// Cheap check with no side effects. It is false for null, for an instance that never
		/// created a bag, and for a bag with no entries.
		/// </summary>
		internal static bool IsDataPossible( ButtonClientSideEvents evts )
		{
			return ( evts != null &&
				evts.viewState != null &&
				evts.viewState.Count > 0 );
		}

		#endregion //IsDataPossible

		#region State Management

		#region ViewState

		/// <summary>
		/// The bag is created on first access. If tracking was turned on before the bag existed,
		/// the new bag starts tracking too, so its first values are still saved.
		/// </summary>
		internal StateBag ViewState
		{
			get
			{
				if ( null == this.viewState )
				{
					// The false argument makes key lookups case-sensitive.
					this.viewState = new StateBag( false );
					if  ( this.isTrackingViewState )
						((IStateManager)this.viewState).TrackViewState();
				}

				return this.viewState;
			}
		}

		#endregion // ViewState

		#region IStateManager Members

		private StateBag viewState = null;

		bool IStateManager.IsTrackingViewState 
		{
			get
			{
				return this.isTrackingViewState;
			}
		}

		private bool isTrackingViewState = false;

		/// <summary>
		/// Loading goes through the ViewState property, so a bag is created if none exists before
		/// the saved entries are restored.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState( savedState );
		}


		/// <summary>
		/// With no bag, null is returned and nothing for these events is written into page state.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			if ( null != this.viewState )
				return ((IStateManager)this.viewState).SaveViewState();
				

			return null; 
		}

		void IStateManager.TrackViewState()
		{
			// Repeated calls do nothing, so tracking is only switched on once.
			if ( this.isTrackingViewState )
				return;

			this.isTrackingViewState = true;

			// If no bag exists yet, the flag alone is set. The ViewState getter starts tracking on
			// the bag when it is later created.
			if ( null != this.viewState )
				((IStateManager)this.viewState).TrackViewState();
		}

		#endregion // IStateManager Members

		#endregion // State Management

	}
}
