using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	public class Level : IStateManager
	{
		private bool _isTrackingViewState;
		private StateBag _viewState;

		public Level()
		{
		}

		#region Public Properties

		/// <summary>
		/// The Level index
		/// </summary>
		public int Index
		{
			get 
			{
				object i = this.ViewState["Index"];
				return i == null ? -1 : (int)i;
			}
			set 
			{
				this.ViewState["Index"]=value;
			}
		}
		
		/// <summary>
		/// The css class used for the text part of a Leaf belonging to this level.
		/// </summary>
		public string LevelClass
		{
			get 
			{
				object c = this.ViewState["LevelClass"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["LevelClass"]=value;
			}
		}

		/// <summary>
		/// The default image used for this level.
		/// </summary>
		[UrlProperty()]
		public string LevelImage
		{
			get 
			{
				object c = this.ViewState["LevelImage"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["LevelImage"]=value;
			}
		}

		/// <summary>
		/// The css class used for text part of Leaf. After an ViewState event on the
		/// client has occurred. (see <see cref="Infragistics.WebUI.UltraWebNavigator.UltraWebTree.IslandClass">UltraWebTree.IslandClass</see>)
		/// </summary>
		public string LevelIslandClass
		{
			get 
			{
				object c = this.ViewState["IslandClass"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["IslandClass"]=value;
			}
		}

		/// <summary>
		/// The css class used when a Leaf is selected.
		/// </summary>
		public string LevelHiliteClass
		{
			get 
			{
				object c = this.ViewState["HiliteClass"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["HiliteClass"]=value;
			}
		}

		/// <summary>
		/// The css class used when the mouse is over a Leaf part.
		/// </summary>
		public string LevelHoverClass
		{
			get 
			{
				object c = this.ViewState["HoverClass"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["HoverClass"]=value;
			}
		}

		/// <summary>
		/// The column to use as text for this level.
		/// </summary>
		public string ColumnName
		{
			get 
			{
				object c = this.ViewState["ColumnName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["ColumnName"]=value;
			}
		}

		/// <summary>
		/// The relation to use to get data for this level.
		/// </summary>
		public string RelationName
		{
			get 
			{
				object c = this.ViewState["RelationName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["RelationName"]=value;
			}
		}

		/// <summary>
		/// The field name in the datasource which contains a unique identifier for each Leaf.
		/// This key is used to determine if a Node should be expanded. (see <see cref="Infragistics.WebUI.UltraWebNavigator.DropdownNode.Expand">Node.Expand</see>)
		/// </summary>
		public string LevelKeyField
		{
			get 
			{
				object c = this.ViewState["LevelKeyField"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["LevelKeyField"]=value;
			}
		}

		/// <summary>
		/// The field name in the datasource which contains the URL to use with each Leaf.
		/// </summary>
		public string TargetUrlName
		{
			get 
			{
				object c = this.ViewState["UrlName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["UrlName"]=value;
			}
		}

		/// <summary>
		/// The field name in the datasource which contains the Target to use with each Leaf.
		/// </summary>
		public string TargetFrameName
		{
			get 
			{
				object c = this.ViewState["TargetFrameName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["TargetFrameName"]=value;
			}
		}

		/// <summary>
		/// The field name in the datasource which contains the Image URL to use with each Leaf .
		/// </summary>
		public string ImageColumnName
		{
			get 
			{
				object c = this.ViewState["ImageColumnName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["ImageColumnName"]=value;
			}
		}

		/// <summary>
		/// The field name in the datasource which determines if a checkbox should be displayed for a leaf. (Overrides <see cref="Infragistics.WebUI.UltraWebNavigator.Level.LevelCheckBoxes">Level.LevelCheckBoxes</see>)
		/// </summary>
		public string CheckboxColumnName
		{
			get 
			{
				object c = this.ViewState["CheckboxColumnName"];
				return c == null ? null : (string)c;
			}
			set 
			{
				this.ViewState["CheckboxColumnName"]=value;
			}
		}

		/// <summary>
		/// Specifies how CheckBoxes should be used for this level.<br></br>
		/// CheckBoxes are only shown on a Node level, and it is a conditional
		/// clientside feature. They only will be seen if the <b>State</b> Attribute is set to and Integer.
		/// </summary>
		[DefaultValue(CheckBoxes.NotSet)]
		public CheckBoxes LevelCheckBoxes
		{
			get 
			{
				object c = this.ViewState["CheckBoxes"];
				return c == null ? CheckBoxes.NotSet : (CheckBoxes) c;
			}
			set 
			{
				this.ViewState["CheckBoxes"]=value;
			}
		}


		/// <summary>
		/// Returns TRUE if the ViewState holds no values other than the Index.
		/// </summary>
		public bool IsNull()
		{
			if(ViewState.Count==0)
			{
				return true;
			}
			else if(ViewState.Count==1 && ViewState["Index"] != null)
			{
				return true;
			}

			return false;
		}
	
		#endregion	

		internal void SetDirty()
		{
			if (_viewState!= null)
			{
			    System.Collections.ICollection c = this._viewState.Keys;
				foreach (string key in c)
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}

		#region ViewState/Property Stuff
	
		/// <summary>
		/// Represents the view state for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if(this._viewState==null)
				{
					this._viewState=new StateBag(false);

					if(this._isTrackingViewState)
					{
						((IStateManager)_viewState).TrackViewState();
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

		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.ViewState).LoadViewState(savedState);
		}

		object IStateManager.SaveViewState()
		{
			if(_viewState!=null)
			{
				return ((IStateManager)this._viewState).SaveViewState();
			}
			return null;
		}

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
