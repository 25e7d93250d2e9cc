/*
 * Holds one rule for how data items become tree nodes. It carries fixed values (Text, ImageUrl,
 * TargetUrl, ToolTip, Tag, TargetFrame, ShowCheckBox) plus *Field names that choose a data column,
 * keyed by DataMember and Depth. Every property reads and writes a single lazily created StateBag,
 * so all settings take part in ASP.NET view state through the IStateManager members. Tracking may
 * begin before any property is touched, so the flag is kept separately and handed to the bag when
 * it is created. NodeBindingCollection creates, dirties and looks up these objects.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.UI;
    using Infragistics.WebUI.Shared;

    public class NodeBinding : IStateManager, ICloneable, IDataSourceViewSchemaAccessor
    {
        /// <summary>
        /// Remembered separately because TrackViewState can run before the bag exists; the
        /// ViewState getter reads it when it creates the bag.
        /// </summary>
        private bool _isTrackingViewState;
        /// <summary>
        /// Backing store for every property, created on first access by the ViewState getter; stays
        /// null until then.
        /// </summary>
        private StateBag _viewState;

        public NodeBinding()
        {
        }

        /// <summary>
        /// Marks the whole bag dirty, so every value already stored is written by the next
        /// SaveViewState, not only values changed after tracking began.
        /// </summary>
        internal void SetDirty()
        {
            ViewState.SetDirty(true);
        }

        /// <summary>
        /// Copies the fifteen public properties through their getters and setters, so the copy gets
        /// its own StateBag. Because the getters turn unset values into string.Empty, -1 or false,
        /// the copy stores those defaults as explicit entries rather than leaving them unset.
        /// </summary>
        object ICloneable.Clone()
        {
            NodeBinding    binding1 = new NodeBinding();
            binding1.DataMember = this.DataMember;
            binding1.Depth = this.Depth; 
            binding1.FormatString = this.FormatString; 
            binding1.ImageUrl = this.ImageUrl; 
            binding1.ImageUrlField = this.ImageUrlField; 
            binding1.TargetUrl = this.TargetUrl; 
            binding1.TargetUrlField = this.TargetUrlField; 
            binding1.ShowCheckBox = this.ShowCheckBox;
            binding1.TargetFrame = this.TargetFrame;
            binding1.Text = this.Text;
            binding1.TextField = this.TextField;
            binding1.ToolTip = this.ToolTip;
            binding1.ToolTipField = this.ToolTipField;
            binding1.Tag = this.Tag;
            binding1.TagField = this.TagField;


            return binding1;
        }

        /// <summary>
        /// A null state is skipped without creating the bag; otherwise the ViewState getter creates
        /// the bag if needed and it restores the saved entries.
        /// </summary>
        void IStateManager.LoadViewState(object state)
        {
            if (state != null)
            {
                ((IStateManager) this.ViewState).LoadViewState(state);
            }
        }

        /// <summary>
        /// Returns null when no property was ever read or written, since no bag exists yet to save.
        /// </summary>
        object IStateManager.SaveViewState()
        {
            if (this._viewState != null)
            {
                return ((IStateManager) this._viewState).SaveViewState();
            }
            return null;
        }

        /// <summary>
        /// Sets the flag first so a bag created later also starts tracking; an existing bag is
        /// switched to tracking at once.
        /// </summary>
        void IStateManager.TrackViewState()
        {
            this._isTrackingViewState = true;
            if (this._viewState != null)
            {
                ((IStateManager) this._viewState).TrackViewState();
            }
        }

        /// <summary>
        /// Unset returns string.Empty rather than null, as do all the string properties below.
        /// </summary>
        [LocalizedDescription("TreeNodeBinding_FormatString"), DefaultValue(""), LocalizedCategory("NodeDatabindings"), Localizable(true)]
        public string FormatString
        {
            get
            {
                string  text1 = (string)this.ViewState["FormatString"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["FormatString"] = value;
            }
        }

        /// <summary>
        /// Names the data member this binding applies to. An empty value together with Depth -1
        /// makes the binding the collection's default binding when it is added.
        /// </summary>
        [LocalizedCategory("LC_DataCriteria"), DefaultValue(""), LocalizedDescription("TreeNodeBinding_DataMember")]
        public string DataMember
        {
            get
            {
                string  text1 = (string)this.ViewState["DataMember"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["DataMember"] = value;
            }
        }

        /// <summary>
        /// Tree level the binding applies to. -1 is returned when unset and is treated by
        /// NodeBindingCollection as "any depth".
        /// </summary>
        [LocalizedCategory("LC_DataCriteria"), DefaultValue(-1), LocalizedDescription("TreeNodeBinding_Depth"), TypeConverter("System.Web.UI.Design.WebControls.TreeNodeBindingDepthConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public int Depth
        {
            get
            {
                object  obj1 = this.ViewState ["Depth"];
                if (obj1 == null)
                {
                    return -1;
                }
                // The unboxing cast expects an int, so values stored under this key must be ints.
                return (int) obj1;
            }
            set
            {
                this.ViewState["Depth"] = value; 
            }
        }

        [LocalizedDescription("TreeNodeBinding_ImageUrl"), LocalizedCategory("NodeProperties"), DefaultValue(""), UrlProperty(), Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ImageUrl
        {
            get
            {
                string  text1 = (string)this.ViewState ["ImageUrl"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["ImageUrl"] = value; 
            }
        }

        /// <summary>
        /// Names the data field whose value supplies the node image; it works alongside the fixed
        /// ImageUrl.
        /// </summary>
        [LocalizedDescription("TreeNodeBinding_ImageUrlField"), DefaultValue(""), LocalizedCategory("NodeDatabindings"), TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string ImageUrlField
        {
            get
            {
                string  text1 = (string)this.ViewState["ImageUrlField"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["ImageUrlField"] = value; 
            }
        }

        /// <summary>
        /// Fixed navigation URL for bound nodes. It is stored under the key "TargetUrl", although
        /// its description resource refers to NavigateUrl.
        /// </summary>
        [LocalizedDescription("TreeNodeBinding_NavigateUrl"), DefaultValue(""), LocalizedCategory("NodeProperties"), Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), UrlProperty()]
        public string TargetUrl
        {
            get
            {
                string  text1 = (string)this.ViewState["TargetUrl"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["TargetUrl"] = value; 
            }
        }

        [DefaultValue(""), LocalizedDescription("TreeNodeBinding_NavigateUrlField"), LocalizedCategory("NodeDatabindings"), TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string TargetUrlField
        {
            get
            {
                string  text1 = (string)this.ViewState["TargetUrlField"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["TargetUrlField"] = value; 
            }
        }

        /// <summary>
        /// Reads false when the value has never been set.
        /// </summary>
        [DefaultValue(false), LocalizedDescription("TreeNodeBinding_ShowCheckBox"), LocalizedCategory("NodeProperties")]
        public bool ShowCheckBox
        {
            get
            {
                object  obj1 = this.ViewState ["ShowCheckBox"];
                if (obj1 == null)
                {
                    return false;
                }
                return (bool) obj1;
            }
            set
            {
                this.ViewState["ShowCheckBox"]=value;
            }
      }

        /// <summary>
        /// Stored in the same bag as the other properties, so it is saved and restored with them;
        /// the getter returns null when unset.
        /// </summary>
        object IDataSourceViewSchemaAccessor.DataSourceViewSchema
        {
            get
            {
                return this.ViewState["DataSourceViewSchema"];
            }
            set
            {
                this.ViewState["DataSourceViewSchema"] = value; 
            }
        }

        /// <summary>
        /// Reports the separate flag, so it can be true even before any bag exists.
        /// </summary>
        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return this._isTrackingViewState;
            }
        }

        [DefaultValue(""), LocalizedCategory("NodeProperties"), LocalizedDescription("TreeNodeBinding_TargetFrame")]
        public string TargetFrame
        {
            get
            {
                string  text1 = (string)this.ViewState["TargetFrame"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["TargetFrame"] = value; 
            }
        }

        [Localizable(true), LocalizedCategory("NodeProperties"), DefaultValue(""), LocalizedDescription("TreeNodeBinding_Text")]
        public string Text
        {
            get
            {
                string  text1 = (string)this.ViewState["Text"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["Text"] = value; 
            }
        }

        [DefaultValue(""), LocalizedCategory("NodeDatabindings"), LocalizedDescription("TreeNodeBinding_TextField"), TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string TextField
        {
            get
            {
                string  text1 = (string)this.ViewState["TextField"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["TextField"] = value; 
            }
        }

        [LocalizedDescription("TreeNodeBinding_ToolTip"), DefaultValue(""), LocalizedCategory("NodeProperties"), Localizable(true)]
        public string ToolTip
        {
            get
            {
                string  text1 = (string)this.ViewState["ToolTip"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["ToolTip"] = value; 
            }
        }

        [DefaultValue(""), LocalizedCategory("NodeDatabindings"), LocalizedDescription("TreeNodeBinding_ToolTipField"), TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string ToolTipField
        {
            get
            {
                string  text1 = (string)this.ViewState["ToolTipField"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["ToolTipField"] = value; 
            }
        }

        /// <summary>
        /// The string value given to bound nodes; its description resource refers to Value.
        /// </summary>
        [LocalizedCategory("NodeProperties"), DefaultValue(""), Localizable(true), LocalizedDescription("TreeNodeBinding_Value")]
        public string Tag
        {
            get
            {
                string  text1 = (string)this.ViewState["Tag"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set { 
                this.ViewState["Tag"] = value; 
            }
        }

        /// <summary>
        /// Names the data field whose value fills Tag on bound nodes.
        /// </summary>
        [LocalizedCategory("NodeDatabindings"), DefaultValue(""), LocalizedDescription("TreeNodeBinding_TagField"), TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public string TagField	
        {
            get
            {
                string  text1 = (string)this.ViewState["TagField"];
                if (text1 == null)
                {
                    return string.Empty;
                }
                return text1;
            }
            set
            {
                this.ViewState["TagField"] = value; 
            }
        }


        /// <summary>
        /// Creates the bag on first use. If tracking is already on, the new bag tracks at once, so
        /// values set afterwards count as changes and are saved.
        /// </summary>
        private StateBag ViewState
        {
            get
            {
                if (this._viewState == null)
                {
                    this._viewState = new StateBag();
                    if (this._isTrackingViewState)
                    {
                        ((IStateManager) this._viewState).TrackViewState();
                    }
                }
                return this._viewState;
            }
        }
    }
}
