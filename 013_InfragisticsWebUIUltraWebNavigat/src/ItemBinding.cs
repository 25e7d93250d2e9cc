/*
 * Describes one data-binding rule for tree or menu items. The rule holds the data member and depth
 * it matches, constant values for text, tooltip, tag, image, link, target frame and checkbox, and
 * the names of the data fields those values come from. Every property is stored in a private state
 * bag with its own name as the key. Getters return an empty string, -1 or false when the key is
 * absent, so an unset property and a default look the same to callers. The bag is saved, loaded
 * and tracked through the view state interface, and Clone copies the properties one by one into a
 * new binding.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Implement databinding for a TreeNode.
	/// </summary>
	public class ItemBinding : IStateManager, System.ICloneable, IDataSourceViewSchemaAccessor
	{
		/// <summary>
		/// Remembers whether tracking has begun, so that a bag created later starts tracking as
		/// soon as it exists.
		/// </summary>
		private bool _isTrackingViewState;
		private StateBag _viewState;

		public ItemBinding()
		{
		}

		/// <summary>
		/// Marks every entry in the bag dirty so all stored values are saved, not only those set
		/// after tracking began. Going through the property creates the bag if it does not exist
		/// yet.
		/// </summary>
		internal void SetDirty() 
		{ 
			this.ViewState.SetDirty(true);
		}

		#region ICloneable Members

		/// <summary>
		/// Each value is read through its getter, so unset properties are copied as explicit
		/// defaults, such as -1 for Depth or an empty string for Text. The clone then holds them as
		/// stored entries. The new binding is not tracking, so these values are not marked dirty
		/// when set here.
		/// </summary>
		Object System.ICloneable.Clone() 
		{

			// Properties are copied one by one, so a property added to this class must also be
			// added here or clones will drop it.
			ItemBinding itemBinding = new ItemBinding();

			itemBinding.DataMember		= DataMember;
			itemBinding.Depth			= Depth;
			itemBinding.FormatString	= FormatString;
			itemBinding.ImageUrl		= ImageUrl; 
			itemBinding.ImageUrlField	= ImageUrlField; 

			itemBinding.TargetUrl		= TargetUrl; 
			itemBinding.TargetUrlField	= TargetUrlField; 

			itemBinding.ShowCheckBox	= ShowCheckBox; 

			itemBinding.TargetFrame		= TargetFrame;

			itemBinding.Text			= Text;
			itemBinding.TextField		= TextField;

			itemBinding.ToolTip			= ToolTip;
			itemBinding.ToolTipField	= ToolTipField;

			itemBinding.Tag				= Tag;
			itemBinding.TagField		= TagField;

			return itemBinding;
		}

		#endregion

		/// <summary>
		/// Gets or sets the name of a list of data from the DataSource.
		/// </summary>
		[
		DefaultValue(""), 
		LocalizedDescription("MenuItemBinding_DataMember"),
		LocalizedCategory("LC_DataCriteria")
		]
		public string DataMember 
		{ 
			get 
			{
				// A missing key reads as null and is returned as an empty string; the cast throws
				// if a non-string value was stored under this key.
				string s = (string)ViewState["DataMember"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				// Assigning null stores null, which the getter then reports as an empty string.
				ViewState["DataMember"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the number of nodes of the same type before reusing the nodes at this depth.
		/// </summary>
		[
		TypeConverter("System.Web.UI.Design.WebControls.TreeItemBindingDepthConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		DefaultValue(-1), 
		LocalizedDescription("MenuItemBinding_Depth"),
		LocalizedCategory("LC_DataCriteria")
		]
		public int Depth 
		{
			get 
			{
				object o = ViewState["Depth"];
				// -1 is returned when nothing is stored. The setter stores any int with no range
				// check.
				return ((o == null) ? -1 : (int)o);
			}
			set 
			{
				ViewState["Depth"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the format string used to format the text of the node.
		/// </summary>
		[
		DefaultValue(""), 
		Localizable(true), 
		LocalizedDescription("MenuItemBinding_FormatString"),
		LocalizedCategory("ItemDatabindings")
		]
		public string FormatString 
		{ 
			get 
			{
				string s = (string)ViewState["FormatString"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["FormatString"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the name of the DataSource field to bind to the URL for the image to display for this node.
		/// </summary>
		[
		DefaultValue(""), 
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		LocalizedDescription("MenuItemBinding_ImageUrlField"),
		LocalizedCategory("ItemDatabindings")
		]
		public string ImageUrlField 
		{ 
			get 
			{
				string s = (string)ViewState["ImageUrlField"];
				// Holds only the field name; the shown code does not look up the field or check
				// that it exists.
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				// The key matches the property name, as with every property here, so renaming a
				// key would orphan values saved under the old name.
				ViewState["ImageUrlField"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the constant URL of the image for this node.  This only applies if the NodeField properties are empty.
		/// </summary>
		[
		DefaultValue(""), 
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),  
		UrlProperty, 
		LocalizedDescription("MenuItemBinding_ImageUrl"),
		LocalizedCategory("ItemProperties")
		]
		public string ImageUrl 
		{ 
			get 
			{
				string s = (string)ViewState["ImageUrl"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["ImageUrl"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the name of the DataSource field to bind to the URL to navigate to for this node.
		/// </summary>
		[
		DefaultValue(""), 
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		LocalizedDescription("MenuItemBinding_NavigateUrlField"),
		LocalizedCategory("ItemDatabindings")
		]
		public string TargetUrlField 
		{ 
			get 
			{
				// The stored key is TargetUrlField, while the description resource uses the name
				// NavigateUrlField, so the two names must not be confused when changing either.
				string s = (string)ViewState["TargetUrlField"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["TargetUrlField"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the constant URL for this node.  This only applies if the NodeField properties are empty.
		/// </summary>
		[
		DefaultValue(""), 
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)),  
		UrlProperty, 
		LocalizedDescription("MenuItemBinding_NavigateUrl"),
		LocalizedCategory("ItemProperties")
		]
		public string TargetUrl 
		{ 
			get 
			{
				// Holds a constant URL exactly as set; the getter does no resolving or encoding.
				string s = (string)ViewState["TargetUrl"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["TargetUrl"] = value; 
			}
		}
		
		/// <summary>
		/// Gets or sets the target frame for this node when clicked.
		/// </summary>
		[
		DefaultValue(""), 
		LocalizedDescription("MenuItemBinding_TargetFrame"),
		LocalizedCategory("ItemProperties")
		]
		public string TargetFrame
		{ 
			get 
			{
				string s = (string)ViewState["TargetFrame"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["TargetFrame"] = value; 
			}
		}
 
		/// <summary>
		/// Gets or sets whether or not to show the checkbox
		/// </summary>
		[
		DefaultValue(false), 
		LocalizedDescription("MenuItemBinding_ShowCheckBox"),
		LocalizedCategory("ItemProperties")
		]
		public bool ShowCheckBox
		{ 
			get 
			{
				object o = ViewState["ShowCheckBox"];
				// Unset reads as false; a stored value that is not a bool throws on the cast.
				return ((o == null) ? false : (bool)o);
			}
			set 
			{
				ViewState["ShowCheckBox"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the text to display for this node.  This only applies if the NodeField properties are empty.
		/// </summary>
		[
		DefaultValue(""), 
		Localizable(true), 
		LocalizedDescription("MenuItemBinding_Text"),
		LocalizedCategory("ItemProperties")
		]
		public string Text 
		{ 
			get 
			{
				// Text and TextField are stored separately, so setting one never clears the other.
				string s = (string)ViewState["Text"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["Text"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the name of the DataSource field to get the text field of the node from.
		/// </summary>
		[
		DefaultValue(""), 
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		LocalizedDescription("MenuItemBinding_TextField"),
		LocalizedCategory("ItemDatabindings")
		]
		public string TextField 
		{ 
			get 
			{
				string s = (string)ViewState["TextField"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["TextField"] = value; 
			}
		}
		
		/// <summary>
		/// Gets or sets the tool tip to display for this node.  This only applies if the NodeField properties are empty.
		/// </summary>
		[
		DefaultValue(""), 
		Localizable(true), 
		LocalizedDescription("MenuItemBinding_ToolTip"),
		LocalizedCategory("ItemProperties")
		]
		public string ToolTip 
		{ 
			get 
			{
				// Like every string property here, this returns an empty string rather than null
				// when unset.
				string s = (string)ViewState["ToolTip"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["ToolTip"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the name of the DataSource field to get the tool tip field of the node from.
		/// </summary>
		[
		DefaultValue(""), 
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		LocalizedDescription("MenuItemBinding_ToolTipField"),
		LocalizedCategory("ItemDatabindings")
		]
		public string ToolTipField 
		{ 
			get 
			{
				string s = (string)ViewState["ToolTipField"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["ToolTipField"] = value; 
			}
		}


		/// <summary>
		/// Gets or sets the tag to associate with a node
		/// </summary>
		[
		DefaultValue(""), 
		Localizable(true), 
		LocalizedDescription("MenuItemBinding_Tag"),
		LocalizedCategory("ItemProperties")
		]
		public string Tag 
		{ 
			get 
			{
				string s = (string)ViewState["Tag"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["Tag"] = value; 
			}
		}

		/// <summary>
		/// Gets or sets the name of the DataSource field to get the tag field of the node from.
		/// </summary>
		[
		DefaultValue(""), 
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"), 
		LocalizedDescription("MenuItemBinding_TagField"),
		LocalizedCategory("ItemDatabindings")
		]
		public string TagField 
		{ 
			get 
			{
				string s = (string)ViewState["TagField"];
				return ((s == null) ? String.Empty : s);
			}
			set 
			{
				ViewState["TagField"] = value; 
			}
		}

		/// <summary>
		/// The schema object lives in the same bag under a key that cannot clash with the property
		/// names, so it is saved, loaded and cleared together with them.
		/// </summary>
		object IDataSourceViewSchemaAccessor.DataSourceViewSchema 
		{
			get { return ViewState["IDataSourceViewSchemaAccessor.DataSourceViewSchema"]; }
			set { ViewState["IDataSourceViewSchemaAccessor.DataSourceViewSchema"] = value; }
		}

		/// <summary>
		/// Gets the StateBag that stores all the property values.
		/// </summary>
		private StateBag ViewState 
		{ 
			get 
			{
				// Created on first access, including from any getter, so merely reading a property
				// allocates the bag.
				if (_viewState == null) 
				{
					_viewState = new StateBag();
					// A bag created after tracking began must track at once, or values set from
					// then on would not be marked dirty and would not be saved.
					if (_isTrackingViewState) 
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState; 
			} 
		}
 
		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object state) 
		{
			// Null means nothing was saved; otherwise the bag is created if needed and filled from
			// the saved data.
			if (state != null) 
			{
				((IStateManager)ViewState).LoadViewState(state);
			}
		}

		object IStateManager.SaveViewState() 
		{
			// Checks the field so that saving never creates a bag; with no bag, null is saved.
			if (_viewState != null) 
			{
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}

		void IStateManager.TrackViewState() 
		{
			// The flag is set even when no bag exists yet, so the lazy getter starts tracking on
			// the bag it creates later.
			_isTrackingViewState = true;
			if (_viewState != null) 
			{
				((IStateManager)_viewState).TrackViewState();
			}
		}
	}
}
