/*
 * Holds five client-side menu event handler strings. Each one lives in a StateBag, under its own
 * key, that is created on first access; a key that is missing reads back as "". Reset, CopyFrom
 * and CopyFromSerializable set all five properties through the same setters. The IStateManager
 * members let a parent control load, save and track that bag. If tracking is requested before the
 * bag exists, _isTrackingViewState records it and the ViewState getter applies it when the bag is
 * created.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for MenuClientSideEvents.
	/// </summary>
	[Serializable]
	public class MenuClientSideEvents : IStateManager
	{
		public MenuClientSideEvents()
		{

		}

		#region Public Properties

		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) ), ClientSideEventArguments("menuId")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_InitializeMenu")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string InitializeMenu
		{
			get 
			{
				object s = this.ViewState["InitializeMenu"];
				// A missing key yields "" rather than null, matching the DefaultValue("")
				// attribute.
				return s == null ? "" : (string)s;
			}
			set 
			{
				this.ViewState["InitializeMenu"]=value;
			}
		}


		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) ), ClientSideEventArguments("menuId, itemId, bChecked")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemChecked")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ItemChecked
		{
			get 
			{
				object s = this.ViewState["ItemChecked"];
				return s == null ? "" : (string)s;
			}
			set 
			{
				this.ViewState["ItemChecked"]=value;
			}
		}


		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) ), ClientSideEventArguments("menuId, itemId")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemClick")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ItemClick
		{
			get 
			{
				object s = this.ViewState["ItemClick"];
				return s == null ? "" : (string)s;
			}
			set 
			{
				this.ViewState["ItemClick"]=value;
			}
		}


		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) ), ClientSideEventArguments("menuId, itemId, bDisplay")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_SubMenuDisplay")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string SubMenuDisplay
		{
			get 
			{
				object s = this.ViewState["SubMenuDisplay"];
				return s == null ? "" : (string)s;
			}
			set 
			{
				this.ViewState["SubMenuDisplay"]=value;
			}
		}

		[Editor( ClientSideEventEditor, typeof( UITypeEditor ) ), ClientSideEventArguments("menuId, itemId, bHover")]
		[LocalizedDescription("LD_MenuClientSideEvents_P_ItemHover")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ItemHover
		{
			get 
			{
				object s = this.ViewState["ItemHover"];
				return s == null ? "" : (string)s;
			}
			set 
			{
				this.ViewState["ItemHover"]=value;
			}
		}

		public override string ToString()
		{
			// The return string used to be the white space which caused problems where ClientSideEvents==a to return true 
			// when it shouldn't.

			return "";
		}

		/// <summary>
		/// Assigns "" through each setter, so every key is stored explicitly instead of being
		/// removed from the bag.
		/// </summary>
		public void Reset()
		{
			this.InitializeMenu = "";
			this.ItemChecked = "";
			this.ItemClick = "";
			this.SubMenuDisplay = "";
			this.ItemHover = "";
		}

		/// <summary>
		/// Returns the argument, not this, so a chained call acts on the source object.
		/// </summary>
		public MenuClientSideEvents CopyFrom(MenuClientSideEvents passin)
		{
			this.InitializeMenu = passin.InitializeMenu;
			this.ItemChecked = passin.ItemChecked;
			this.SubMenuDisplay = passin.SubMenuDisplay;
			this.ItemClick = passin.ItemClick;
			this.ItemHover = passin.ItemHover;
		
			return passin;
		}

		/// <summary>
		/// Same copy as CopyFrom, except that each property is assigned only when the source getter
		/// returns non-null; it also returns the argument.
		/// </summary>
		internal MenuClientSideEvents CopyFromSerializable(MenuClientSideEvents passin)
		{
			if(passin.InitializeMenu!=null)
				this.InitializeMenu = passin.InitializeMenu;
			if(passin.ItemChecked != null)
				this.ItemChecked = passin.ItemChecked;
			if(passin.ItemClick != null)
				this.ItemClick = passin.ItemClick;
			if(passin.SubMenuDisplay!=null)
				this.SubMenuDisplay = passin.SubMenuDisplay;
			if(passin.ItemHover != null)
				this.ItemHover = passin.ItemHover;
		
			return passin;
		}

		#endregion	

		#region ViewState/Property Stuff

		private bool _isTrackingViewState;
		private StateBag _viewState;

		/// <summary>
		/// Represents the view state for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					// Passing false for ignoreCase makes the keys case-sensitive, so "ItemClick"
					// and "itemclick" would be separate entries.
					this._viewState = new StateBag(false);
					// A bag created after tracking started must track too; otherwise later
					// assignments would not be marked dirty and would be left out of the saved
					// state.
					if (this._isTrackingViewState)
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}

				return this._viewState;
			}
		}

		#region IStateManger Members

		bool IStateManager.IsTrackingViewState
		{
			get{return this._isTrackingViewState;}
		}

		/// <summary>
		/// Goes through the ViewState getter so the bag is created on demand before loading.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			// Reads the field rather than the property, so saving never creates a bag: an instance
			// never written returns null.
			if(_viewState!=null)
			{
				return ((IStateManager)this._viewState).SaveViewState();
			}
			return null;
		}

		/// <summary>
		/// The flag is set first, so a bag created later by the ViewState getter also starts
		/// tracking.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			//track the viewState
			this._isTrackingViewState=true;

			if(_viewState!=null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}
		}
		#endregion

		#endregion

	}
}
