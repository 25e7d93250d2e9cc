/*
 * Server-side web menu control that keeps almost all of its settings, items, levels and styles in
 * one shared RenderProps object (rp), and hands that object to a renderer chosen for each request.
 * Items come from markup, from an XML file that may first be transformed by XSL, from a DataSet or
 * IEnumerable assigned to DataSource, or from a hierarchical data source walked recursively
 * through the item bindings. In the page lifecycle, Init detects design mode and starts app
 * styling. PreRender picks the renderer, decides which server events the client must post back and
 * registers the script files. Render copies runtime state into rp before the renderer writes the
 * markup. Post-backs carry underscore-separated item addresses, which are resolved against the
 * item tree to raise click and check events or to apply checkbox changes, and view state is kept
 * as a three-slot array of base, rp and binding state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.IO;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.Shared;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebNavigator
{
	[ToolboxData("<{0}:UltraWebMenu runat=server></{0}:UltraWebMenu>")]
	[Designer("Infragistics.WebUI.UltraWebMenu.Design.UltraMenuDesigner,Pelvalio.WebUI.UltraWebMenu.v10.3.Design, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[DefaultProperty("Items")]
	[DefaultEvent("MenuItemClicked")]
	[ParseChildren(true)]
	[LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraWebNavigator")]
	[IntellisenseTargetNamespace("http://schemas.infragistics.example/ASPNET/WebControls/WebNavigator")]
    public class UltraWebMenu : HierarchicalDataBoundControl, IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent, IGetClientSideEvents, ISupportPresetSerialization, IProvideAppStyling
	{
		#region Members
		/// <summary>
		/// Created lazily by the WebAgent property. Render and DesignRefresh read this field
		/// directly, so they depend on that property having been used earlier; Control_Init and
		/// OnPreRender both use it.
		/// </summary>
		private WebAgent agent;
        /// <summary>
        /// Cache passed in and out through IProvideAppStyling.ParsedStyles. The StyleSetName and
        /// StyleSetPath setters set it to null when their value changes, so a cache built for the
        /// old style set is not handed back.
        /// </summary>
        private ParsedStyleCollection parsedStyles;
        
        #region Member Variables

        internal const string ImageDirectoryDefault = "";

		/// <summary>
		/// Name of the embedded script resource. OnPreRender swaps its webmenu.js ending for
		/// webmenux.js under enhanced rendering, and the JavaScriptFilename setter maps one fixed
		/// script path onto this name.
		/// </summary>
		internal string JavaScriptFileNameDefault="Infragistics.WebUI.UltraWebNavigator.js.ig_webmenu.js";
		
		/// <summary>
		/// Shared state object behind nearly every property below. The renderer, the XML reader,
		/// the XSL transform and the data binders all receive this same instance, so whatever is
		/// set here is what gets rendered and stored in view state.
		/// </summary>
		internal RenderProps rp;

		/// <summary>
		/// When non-empty, PerformDataBinding reads items and/or styles from this file and does not
		/// use any data source. The setter stores the value trimmed.
		/// </summary>
		private string fileUrl;
		
		/// <summary>
		/// Chooses which parts of the XML file PerformDataBinding reads: items only, styles only,
		/// or both (the default).
		/// </summary>
		private FileFlags fileFlags = FileFlags.StylesAndItems;

		/// <summary>
		/// When set together with fileUrl, PerformDataBinding runs the XSL transform instead of
		/// reading the XML file directly.
		/// </summary>
		private string xslFile;

		/// <summary>
		/// Kept outside rp and copied onto rp.Style.Cursor at the start of each Render.
		/// </summary>
		private Infragistics.WebUI.Shared.Cursors cursor = Infragistics.WebUI.Shared.Cursors.Default;

		private MenuItemClickedEventHandler menuItemClicked;

		private MenuItemCheckedEventHandler menuItemChecked;

		/// <summary>
		/// Binder used only for a DataSet or IEnumerable data source; LoadViewState points its rp
		/// back at this control's rp.
		/// </summary>
		private DataBindMenu dataBinding;

		/// <summary>
		/// Holds only values that the DataSource setter does not pass to the base class. A non-null
		/// value here makes PerformDataBinding use the DataSet/IEnumerable path instead of
		/// hierarchical binding.
		/// </summary>
		private object dataSource;
		
		/// <summary>
		/// Chosen by getRenderer at the first PreRender and reused by Render, except in design
		/// mode, where Render builds a new one on every call.
		/// </summary>
		NavRendererBase renderer;

		private MenuItemBoundEventHandler menuItemBound;

		private ItemBindingCollection _bindings = null;

		/// <summary>
		/// Set by PerformDataBinding after a bind through DataSourceID or DataSource; it is part of
		/// the check that decides whether to rebind when no DataSource is present.
		/// </summary>
		bool _dataBound = false;

		/// <summary>
		/// Cached preset mask, loaded once from an embedded resource by the FilterDocument getter.
		/// </summary>
		private System.Xml.XmlDocument filterDoc;

		private Infragistics.WebUI.Shared.UltraLicense license;

		/// <summary>
		/// Raw posted value captured by LoadPostData and parsed by RaisePostDataChangedEvent.
		/// </summary>
		private string _value = "";

		private int[] levelCounters = new int[30];
        #endregion // Member Variables
		#endregion // Members

		#region Constructor

		/// <summary>
		/// Builds rp first, because every property below reads through it. The item, style and
		/// level collections, the project settings and the image set are created here, so markup
		/// can set properties before Init runs. The target starts as a horizontal menu, and the
		/// expand image starts as the embedded submenu triangle resource.
		/// </summary>
		public UltraWebMenu()
		{
			rp = new RenderProps();
			rp.webMenu = this;			
			rp.ExpandImage = UltraWebMenu.SubMenuImageDefault;

			try 
			{
				// Validates the component license. A NullReferenceException is swallowed, so
				// construction goes on with license left null; Dispose and the License property
				// both accept that null.
				license = System.ComponentModel.LicenseManager.Validate( typeof(UltraWebMenu), this ) as UltraLicense;
			}
            catch (NullReferenceException )
			{
            };
			
			#region INITIALIZE INTERNAL MEMBERS

			rp.Items = new Items();
			rp.styles = new Styles();
			rp.Levels = new Levels();
			rp.projectProps = new ProjectProps();
			// Matches the WebMenuTarget default of HorizontalMenu that is declared on that
			// property.
			rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;
			rp.menuImages = new MenuImageUrls(false, rp.Style);

			dataBinding = new DataBindMenu(this);

			#endregion INITIALIZE INTERNAL MEMBERS
			
			// Control_Init must run before rendering, because it sets the design-mode flag, ties
			// the item tree to this control and starts app styling.
			this.Init += new EventHandler(this.Control_Init);

		}

		#endregion Constructor

		#region AppStyling 
        #region IGetClientSideEvents members
        /// <summary>
        /// The client-side event lookup names the control by its ID, not its UniqueID.
        /// </summary>
        string IGetClientSideEvents.GetClientSideControlName( )
        {
            return ID;
        }
        object IGetClientSideEvents.GetClientSideEvents( )
        {
            // Returns the same object that the MenuClientSideEvents property exposes, which lives
            // in rp.
            return MenuClientSideEvents;
        }
        #endregion

		/// <summary>
		/// Marks rp as design mode when either the control or its page is sited in design mode. It
		/// then attaches the item tree to this control and lets the app-styling agent react to
		/// Init. The WebAgent getter used here also creates the agent that later code reads through
		/// the field.
		/// </summary>
		private void Control_Init(object sender, EventArgs e)
		{
			Page page = this.Page;
			if (this.Site != null && this.Site.DesignMode ||
				(page != null && page.Site != null && page.Site.DesignMode))
			{
				rp.DesignMode = true;
			}			
			this.Items.setControl(this);

			WebAgent.HandleAppStylingOnInit(this);
		}


        /// <summary>
        /// Returning rp.Style makes the base control style properties, such as ForeColor and Font,
        /// write into the style object that rp holds. The EnhancedRendering setter relies on this
        /// when it copies island values onto this.ForeColor and this.Font.
        /// </summary>
        protected override System.Web.UI.WebControls.Style CreateControlStyle()
        {
            return rp.Style;
        }

        /// <summary>
        /// Creates the agent on first access, bound to this control and the menu's style-info name,
        /// and returns the same instance afterwards.
        /// </summary>
        protected internal WebAgent WebAgent
        {
            get
            {
                if (agent == null)
                    agent = new WebAgent(this, Infragistics.WebUI.Shared.AppStyling.StyleInfoNames.UltraWebMenu);
                
                return agent;
            }
        }

        #region IProvideAppStyling implementation
        [LocalizedDescription("LD_StyleSetName")]
        [LocalizedCategory("LC_AppStyling")]
        [DefaultValue("")]
        [Editor("Infragistics.WebUI.Design.StyleSetNameEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string StyleSetName
        {
            // A missing entry, or any non-string one, reads as an empty string.
            get
            {
                object obj = ViewState["StyleName"];
                
                if (!(obj is string))
                    return string.Empty;
                
                return (string)obj;
                
            }
            // An unchanged value returns early and keeps the parsed-style cache. A changed value
            // drops the cache and then stores the new name.
            set
            {
                if (StyleSetName == value)
                    return;
                else
                    parsedStyles = null;
                
                ViewState["StyleName"] = value;
            }
        }

        /// <summary>
        /// The stylesheet name always comes from the agent's style info; assignments are ignored.
        /// </summary>
        string IProvideAppStyling.StyleSheetFileName
        {
            get
            {
                return WebAgent.StyleInfo.CssFileName;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Storage slot for the parsed styles. This class only clears it, in the StyleSetName and
        /// StyleSetPath setters.
        /// </summary>
        ParsedStyleCollection IProvideAppStyling.ParsedStyles
        {
            get
            {
                return this.parsedStyles;
            }
            set
            {                
                this.parsedStyles = value;
            }
        }

        /// <summary>
        /// Defines how the style, image and cascading stylesheet properites are initialized for the control
        /// </summary>		
        /// <remarks>
        /// <p class="body"> 
        /// If EnableAppStyling is set to NotSet (DefaultableBoolean.NotSet) then for the purposes of AppStyling the control
        /// returns the value of its container's EnableAppStyling value (Page, Frame, etc.) up in the hierarchy.  That value 
        /// is looked up through the control parent chain until a value (True or False) is found.  If neither the Page nor any 
        /// ancestor has a setting, EnableAppStyling is resolved to False.
        /// </p>
        /// </remarks> 
        [LocalizedDescription("LD_EnableAppStyling")]
        [LocalizedCategory("LC_AppStyling")]
        [DefaultValue(Infragistics.WebUI.Shared.DefaultableBoolean.NotSet)]
        public Infragistics.WebUI.Shared.DefaultableBoolean EnableAppStyling
        {
            // Without a stored value this reads NotSet, which leaves the decision to the container
            // chain described above.
            get
            {
                object obj = ViewState["EnableAppStyling"];
                
                if (obj != null)
                    return (Infragistics.WebUI.Shared.DefaultableBoolean)obj;
                else
                    return Infragistics.WebUI.Shared.DefaultableBoolean.NotSet;
            }
            set
            {
                ViewState["EnableAppStyling"] = value;
            }
        }

        /// <summary>
        /// If null or empty, the styles defined in effective stylesheet will be rendered for the control.  
        /// The URL to the style library will override the StyleLibrary property setting  at design time and HtmlTableControl.StyleLibrary setting at run time (design and run time).  
        /// This styles used at run time can be altered at run time by setting the control's CssClass property.  
        /// See online help for more information on App Styling.
        /// </summary>
        [LocalizedCategory("LC_AppStyling")]
        [LocalizedDescription("LD_StyleSetPath")]
        [DefaultValue("")]
        public string StyleSetPath
        {
            // Same reading rule as StyleSetName: a missing or non-string entry gives an empty
            // string.
            get
            {
                object obj = ViewState["StyleSetPath"];

                if (!(obj is string))
                    return string.Empty;
                
                return (string)obj;
            }
            // Like StyleSetName, a change of path drops the parsed-style cache before the new
            // value is stored.
            set
            {
                if (StyleSetPath == value)
                    return;
                else
                    parsedStyles = null;
          
                ViewState["StyleSetPath"] = value;
            }
        }

        /// <summary>
        /// The CSS prefix always comes from the agent's style info; the setter does nothing.
        /// </summary>
        string IProvideAppStyling.StylePrefix
        {
            get
            {
                return WebAgent.StyleInfo.CssPrefix;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Passes the designer's new app-styling settings to the agent through the field, not the
        /// lazy property.
        /// </summary>
        void IProvideAppStyling.DesignRefresh(bool enableAppStyling, string styleSetName, string styleSetPath)
        {
            agent.HandleDesignRefresh(enableAppStyling, styleSetName, styleSetPath);
        }

        /// <summary>
        /// Image URLs are resolved by the agent, so they follow the active style set.
        /// </summary>
        string IProvideAppStyling.ResolveImageUrl(string url)
        {
            return WebAgent.ResolveImageUrl(url);
        }

        /// <summary>
        /// Sets up the styles in a fixed order: built-in defaults first (only without app styling),
        /// then a role for each style object, then the agent's own pass, and last the class strings
        /// copied into rp.MenuProps.
        /// </summary>
        void IProvideAppStyling.InitializeStyles()
        {
            // The built-in menu defaults are applied only when app styling resolves to off, so
            // they are not mixed into a style set's styles.
            if (!WebAgent.EnableAppStylingResolved)
                rp.InitializeDefaultMenuStyles();
            
            // Every style object is tied to its app-styling role before
            // HandleAppStylingInitializeStyles runs, so that pass covers all thirteen styles.
            WebAgent.InitializeStyleRole(rp.Style, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenu);
            WebAgent.InitializeStyleRole(this.IslandStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuIsland);
            WebAgent.InitializeStyleRole(this.HoverItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuHoverItem);
            WebAgent.InitializeStyleRole(this.ItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuItem);
            WebAgent.InitializeStyleRole(this.LeafItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuLeafItem);
            WebAgent.InitializeStyleRole(this.ParentItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuParentItem);
            WebAgent.InitializeStyleRole(this.TopLevelLeafItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuTopLevelLeafItem);
            WebAgent.InitializeStyleRole(this.TopLevelParentItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuTopLevelParentItem);
            WebAgent.InitializeStyleRole(this.HeaderStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuHeader);
            WebAgent.InitializeStyleRole(this.SeparatorStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuSeparator);
            WebAgent.InitializeStyleRole(this.DisabledStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuDisabled);
            WebAgent.InitializeStyleRole(this.TopLevelHoverItemStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuTopLevelHoverItem);
            WebAgent.InitializeStyleRole(this.TopSelectedStyle, Infragistics.WebUI.Shared.AppStyling.UltraStyleWrapperRole.WebMenuTopSelected);

            WebAgent.HandleAppStylingInitializeStyles();
        
            // Class strings are read after the agent's pass and stored in MenuProps, where they
            // are kept as plain strings separate from the style objects.
            rp.MenuProps.IslandClass = WebAgent.GetStyleClassString(this.IslandStyle);
            rp.MenuProps.HoverItemClass = WebAgent.GetStyleClassString(this.HoverItemStyle);
            rp.MenuProps.ItemClass = WebAgent.GetStyleClassString(this.ItemStyle);
            rp.MenuProps.LeafItemClass = WebAgent.GetStyleClassString(this.LeafItemStyle);
            rp.MenuProps.ParentItemClass = WebAgent.GetStyleClassString(this.ParentItemStyle);
            rp.MenuProps.HeaderClass = WebAgent.GetStyleClassString(this.HeaderStyle);
            rp.MenuProps.SeparatorClass = WebAgent.GetStyleClassString(this.SeparatorStyle);
            rp.MenuProps.DisabledClass = WebAgent.GetStyleClassString(this.DisabledStyle);
            rp.MenuProps.TopLevelHoverItemClass = WebAgent.GetStyleClassString(this.TopLevelHoverItemStyle);
            // The top-level hover class also carries the general hover class; for example, "tlh"
            // and "hv" give "tlh hv".
            rp.MenuProps.TopLevelHoverItemClass += " " + rp.MenuProps.HoverItemClass;
            rp.MenuProps.TopLevelLeafItemClass = WebAgent.GetStyleClassString(this.TopLevelLeafItemStyle);
            rp.MenuProps.TopLevelParentItemClass = WebAgent.GetStyleClassString(this.TopLevelParentItemStyle);
            rp.MenuProps.TopSelectedStyleClass = WebAgent.GetStyleClassString(this.TopSelectedStyle);
        }

        string IProvideAppStyling.StyleSetPathResolved
        {
            get
            {
                return WebAgent.StyleSetPathResolved;
            }
        }
        #endregion IProvideAppStyling implementation
		#endregion AppStyling

		#region Properties

		/// <summary>
		/// Read in Render: when true and the request comes from a crawler, anchors are rendered
		/// even if RenderAnchors is false.
		/// </summary>
		[LocalizedDescription("LD_EnableCrawlerDetection")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool EnableCrawlerDetection
		{
			get
			{
				return rp.MenuProps.enableCrawlerDetection;
			}
			set
			{
				rp.MenuProps.enableCrawlerDetection = value;
			}
		}

		/// <summary>
		/// Also chooses the renderer type in getRenderer, the script file in OnPreRender, and
		/// whether DrillDown is allowed in Render.
		/// </summary>
		[LocalizedDescription("LD_EnhancedRendering")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool EnhancedRendering
		{
			get
			{
				return rp.MenuProps.enhancedRendering;
			}
			// Outside design mode, or when the value does not change, only the flag is stored.
			// Switching it on in the designer first moves the island style's fore color and font
			// size onto the control and the item styles, and then stores the flag.
			set
			{
				if (rp.DesignMode && rp.MenuProps.enhancedRendering != value)
				{
					if (value)
					{
						// move the island fore color onto the control and the item styles
						if (rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty() && this.IslandStyle.ForeColor != Color.Empty)
						{
							// The control keeps its own fore color if it already has one;
							// otherwise it takes the island's color.
							if (this.ForeColor == Color.Empty)
								this.ForeColor = this.IslandStyle.ForeColor;

							// Each item style gets the island color only when it is non-empty and
							// has no color of its own, so explicit colors are never overwritten.
							if (!rp.MenuProps.ItemStyle.IsEmpty() && rp.MenuProps.ItemStyle.ForeColor == Color.Empty)
								this.ItemStyle.ForeColor = this.IslandStyle.ForeColor;

							if (!rp.MenuProps.ParentItemStyle.IsEmpty() && this.ParentItemStyle.ForeColor == Color.Empty)
								this.ParentItemStyle.ForeColor = this.IslandStyle.ForeColor;

							if (!rp.MenuProps.LeafItemStyle.IsEmpty() && this.LeafItemStyle.ForeColor == Color.Empty)
								this.LeafItemStyle.ForeColor = this.IslandStyle.ForeColor;

							// Cleared only after all the copies, because each copy reads it.
							this.IslandStyle.ForeColor = Color.Empty;
						}

						// move the island font size onto the control and the item styles
						if (rp.MenuProps.HasIslandStyle && !rp.MenuProps.IslandStyle.IsEmpty() && this.IslandStyle.Font.Size != FontUnit.Empty)
						{
							if (this.Font.Size == FontUnit.Empty)
								this.Font.Size = this.IslandStyle.Font.Size;

							if (!rp.MenuProps.ItemStyle.IsEmpty() && this.ItemStyle.Font.Size == FontUnit.Empty)
								this.ItemStyle.Font.Size = this.IslandStyle.Font.Size;

							if (!rp.MenuProps.ParentItemStyle.IsEmpty() && this.ParentItemStyle.Font.Size == FontUnit.Empty)
								this.ParentItemStyle.Font.Size = this.IslandStyle.Font.Size;

							if (!rp.MenuProps.LeafItemStyle.IsEmpty() && this.LeafItemStyle.Font.Size == FontUnit.Empty)
								this.LeafItemStyle.Font.Size = this.IslandStyle.Font.Size;

							this.IslandStyle.Font.Size = FontUnit.Empty;
						}
					}
				}

				rp.MenuProps.enhancedRendering = value;
			}
		}

		/// <summary>
		/// Stored in rp.MenuProps; this class only stores the value.
		/// </summary>
		[LocalizedDescription("LD_TopItemSpacing")]
		[DefaultValue(Infragistics.WebUI.UltraWebNavigator.TopItemSpacing.Auto)]
		[LocalizedCategory("LC_Appearance")]
		public TopItemSpacing TopItemSpacing
		{
			get
			{
				return rp.MenuProps.topItemSpacing;
			}
			set
			{
				rp.MenuProps.topItemSpacing = value;
			}
		}

		[LocalizedDescription("LD_Section508Compliant")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool Section508Compliant
		{
			get
			{
				return rp.Section508Compliant;
			}
			set
			{
				rp.Section508Compliant = value;
			}
		}

		/// <summary>
		/// A value of -1 means no limit. BindItemChildren skips a level whose number is above this
		/// value and stops recursing into children once the level reaches it.
		/// </summary>
		[DefaultValue(-1)]
		[LocalizedDescription("LD_MaxDataBindDepth")]
		[LocalizedCategory("LC_Behavior")]
		public int MaxDataBindDepth
		{
			get
			{
				return rp.MaxDataBindDepth;
			}
			set
			{
				rp.MaxDataBindDepth = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TargetUrl")]
		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		public string TargetUrl
		{
			get
			{
				return rp.TargetUrl;
			}
			set
			{
				rp.TargetUrl = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		[LocalizedDescription("LD_TargetFrame")]
		public string TargetFrame
		{
			get
			{
				return rp.TargetFrame;
			}
			set
			{
				rp.TargetFrame = value;
			}
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_TopLevelHoverItemStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style TopLevelHoverItemStyle
		{
			// Style getters return the live objects in rp.MenuProps and have no setter, so markup,
			// the designer and code change them in place.
			get
			{
				return rp.MenuProps.TopLevelHoverItemStyle;
			}
		}

		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_HeaderStyle")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style HeaderStyle
		{
			get
			{
				return rp.MenuProps.HeaderStyle;
			}
		}

		[DefaultValue(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_MergeStyles")]
		public bool MergeStyles
		{
			get
			{
				return rp.MergeStyles;
			}
			set
			{
				rp.MergeStyles = value;
			}
		}

		/// <summary>
		/// Kept in rp as RootNodeImageUrl; it is hidden from the property grid, and its
		/// ShouldSerialize method returns false.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[DefaultValue("")]
		[LocalizedDescription("LD_TopLevelItemImageUrl")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		[Browsable(false)]
		public string TopLevelItemImageUrl
		{
			get
			{
				return rp.RootNodeImageUrl;
			}
			set
			{
				rp.RootNodeImageUrl = value;
			}
		}

		/// <summary>
		/// Always false, so this URL is never written to persisted markup. The other
		/// ShouldSerialize methods below that return false do the same for their image properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeTopLevelItemImageUrl()
		{
			return false;
		}

		[Browsable(false)]
		[DefaultValue("")]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_LeafItemImageUrl")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		public string LeafItemImageUrl
		{
			// Kept in rp as LeafNodeImageUrl.
			get
			{
				return rp.LeafNodeImageUrl;
			}
			set
			{
				rp.LeafNodeImageUrl = value;
			}
		}

		/// <summary>
		/// Both this and the private ShouldSerializeLeafItemImageUrl below return false, so the
		/// leaf image URL is not persisted under either name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeLeafImageUrl()
		{
			return false;
		}

		private bool ShouldSerializeLeafItemImageUrl()
		{
			return false;
		}

		[LocalizedDescription("LD_ParentItemImageUrl")]
		[Browsable(false)]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		[LocalizedCategory("LC_Images")]
		public string ParentItemImageUrl
		{
			get
			{
				// Kept in rp as ParentNodeImageUrl.
				return rp.ParentNodeImageUrl;
			}
			set
			{
				rp.ParentNodeImageUrl = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeParentImageUrl()
		{
			return false;
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_TopLevelParentItemStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Infragistics.WebUI.Shared.Style TopLevelParentItemStyle
		{
			get
			{
				return rp.MenuProps.TopLevelParentItemStyle;
			}
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_TopLevelLeafItemStyle")]
		public Infragistics.WebUI.Shared.Style TopLevelLeafItemStyle
		{
			get
			{
				return rp.MenuProps.TopLevelLeafItemStyle;
			}
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_ParentItemStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Styles")]
		public Infragistics.WebUI.Shared.Style ParentItemStyle
		{
			get
			{
				return rp.MenuProps.ParentItemStyle;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_LeafItemStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style LeafItemStyle
		{
			get
			{
				return rp.MenuProps.LeafItemStyle;
			}
		}

		[LocalizedDescription("LD_TopSelectedStyle")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		public Infragistics.WebUI.Shared.Style TopSelectedStyle
		{
			get
			{
				return rp.MenuProps.TopSelectedStyle;
			}
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_SeparatorStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Styles")]
		public Infragistics.WebUI.Shared.Style SeparatorStyle
		{
			get
			{
				return rp.MenuProps.SeparatorStyle;
			}
		}

		[LocalizedDescription("LD_DisabledStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style DisabledStyle
		{
			get
			{
				return rp.MenuProps.DisabledStyle;
			}
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_IslandStyle")]
		[LocalizedCategory("LC_Styles")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style IslandStyle
		{
			get
			{
				return rp.MenuProps.IslandStyle;
			}
		}

		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_ItemStyle")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Infragistics.WebUI.Shared.Style ItemStyle
		{
			get
			{
				return rp.MenuProps.ItemStyle;
			}
		}

		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_HoverItemStyle")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style HoverItemStyle
		{
			get
			{
				return rp.MenuProps.HoverItemStyle;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHoverItemStyle()
		{
			// A style is persisted only when at least one of its values is set; the methods below
			// follow the same rule for the other styles.
			return !HoverItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItemStyle()
		{
			return !ItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeIslandStyle()
		{
			return !IslandStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDisabledStyle()
		{
			return !DisabledStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeparatorStyle()
		{
			return !SeparatorStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopSelectedStyle()
		{
			return !TopSelectedStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeItems()
		{
			// The item collection is persisted only when it holds at least one item; Levels
			// follows the same rule.
			return this.Items.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLevels()
		{
			return this.Levels.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelParentItemStyle()
		{
			return !TopLevelParentItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelLeafItemStyle()
		{
			return !TopLevelLeafItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeParentItemStyle()
		{
			return !ParentItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeafItemStyle()
		{
			return !LeafItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelHoverItemStyle()
		{
			return !TopLevelHoverItemStyle.IsEmpty();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTopLevelHeaderStyle()
		{
			// Follows the same non-empty rule, applied to HeaderStyle.
			return !HeaderStyle.IsEmpty();
		}

		/// <summary>
		/// Stored in rp.MenuProps.hideDropDowns; this class does not read it.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_HideDropDowns")]
		public bool HideDropDowns
		{
			get
			{
				return rp.MenuProps.hideDropDowns;
			}
			set
			{
				rp.MenuProps.hideDropDowns = value;
			}
		}

		[DefaultValue(false)]
		[LocalizedDescription("LD_LeftHandDisplay")]
		[LocalizedCategory("LC_Behavior")]
		public bool LeftHandDisplay
		{
			get
			{
				return rp.MenuProps.leftHandDisplay;
			}
			set
			{
				rp.MenuProps.leftHandDisplay = value;
			}
		}

		[LocalizedDescription("LD_BorderCollapse")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool BorderCollapse
		{
			get
			{
				return rp.MenuProps.borderCollapse;
			}
			set
			{
				rp.MenuProps.borderCollapse = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid and never persisted, like the other image URLs here.
		/// </summary>
		[UrlProperty]
		[Browsable(false)]
		[LocalizedDescription("LD_XPSpacerImage")]
		[DefaultValue("ig_menuXPSpacer1.gif")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory("LC_Images")]
		public string XPSpacerImage
		{
			get
			{
				return rp.MenuProps.XpSpacerImage;
			}
			set
			{
				rp.MenuProps.XpSpacerImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeXPSpacerImage()
		{
			return false;
		}

		/// <summary>
		/// Unit value kept in rp.MenuProps; the default is 25px.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[Browsable(false)]
		[LocalizedDescription("LD_XPSpacerWidth")]
		[DefaultValue(typeof(Unit), "25px")]
		public Unit XPSpacerWidth
		{
			get
			{
				return rp.MenuProps.XpSpacerWidth;
			}
			set
			{
				rp.MenuProps.XpSpacerWidth = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeXPSpacerWidth()
		{
			return false;
		}

		[LocalizedDescription("LD_CompactRendering")]
		[DefaultValue(true)]
		[LocalizedCategory("LC_Behavior")]
		public bool CompactRendering
		{
			get
			{
				return rp.CompactRendering;
			}
			set
			{
				rp.CompactRendering = value;
			}
		}

		/// <summary>
		/// The effects object can be replaced as a whole through the setter, or edited in place as
		/// an inner property.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ExpandEffects")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ExpandEffects ExpandEffects
		{
			get
			{
				return rp.ExpandEffects;
			}
			set
			{
				rp.ExpandEffects = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_CheckBoxes")]
		public bool CheckBoxes
		{
			get
			{
				return rp.CheckBoxes;
			}
			set
			{
				rp.CheckBoxes = value;
			}
		}

		/// <summary>
		/// When set to DrillDown, Render throws at run time unless EnhancedRendering is on and
		/// WebMenuTarget is VerticalMenu.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.WebUI.UltraWebNavigator.WebMenuStyle.WebStandard)]
		[LocalizedDescription("LD_WebMenuStyle")]
		public WebMenuStyle WebMenuStyle
		{
			get
			{
				return rp.MenuProps.WebMenuStyle;
			}
			set
			{
				rp.MenuProps.WebMenuStyle = value;
			}
		}

		[DefaultValue(TextAlignment.Left)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_TopAligment")]
		public TextAlignment TopAligment
		{
			get
			{
				return rp.TopAlignment;
			}
			set
			{
				rp.TopAlignment = value;
			}
		}

		[UrlProperty]
		[DefaultValue("")]
		[Browsable(false)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_CheckedImage")]
		public string CheckedImage
		{
			get
			{
				return rp.CheckedImage;
			}
			set
			{
				rp.CheckedImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCheckedImage()
		{
			return false;
		}

		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(2)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingTop")]
		public int ItemPaddingTop
		{
			get
			{
				return rp.ItemPaddingTop;
			}
			set
			{
				rp.ItemPaddingTop = value;
			}
		}

		[DefaultValue(1)]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingTop")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemSpacingTop
		{
			get
			{
				return rp.ItemSpacingTop;
			}
			set
			{
				rp.ItemSpacingTop = value;
			}
		}

		[LocalizedDescription("LD_UltraWebMenu_P_ItemPaddingSubMenus")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(2)]
		public int ItemPaddingSubMenus
		{
			get
			{
				return rp.ItemPaddingSubMenus;
			}
			set
			{
				rp.ItemPaddingSubMenus = value;
			}
		}

		[DefaultValue(0)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_ItemSpacingSubMenus")]
		public int ItemSpacingSubMenus
		{
			get
			{
				return rp.ItemSpacingSubMenus;
			}
			set
			{
				rp.ItemSpacingSubMenus = value;
			}
		}

		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		[Browsable(false)]
		[LocalizedCategory("LC_Images")]
		public string UncheckedImage
		{
			get
			{
				return rp.UncheckedImage;
			}
			set
			{
				rp.UncheckedImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeUncheckedImage()
		{
			return false;
		}

		[Browsable(false)]
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_CSS Classes")]
		[LocalizedDescription("LD_UltraWebMenu_P_DisabledClass")]
		public string DisabledClass
		{
			get
			{
				return rp.DisabledClass;
			}
			set
			{
				rp.DisabledClass = value;
			}
		}

		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_CSS Classes")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_TopSelectedClass")]
		public string TopSelectedClass
		{
			get
			{
				return rp.MenuProps.topSelectedClass;
			}
			set
			{
				rp.MenuProps.topSelectedClass = value;
			}
		}

		/// <summary>
		/// The same object is returned to the client-side event lookup through
		/// IGetClientSideEvents.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebMenu_P_MenuClientSideEvents")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public MenuClientSideEvents MenuClientSideEvents
		{
			get
			{
				return rp.MenuClientSideEvents;
			}
			set
			{
				rp.MenuClientSideEvents = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(typeof(WebMenuTarget), "HorizontalMenu")]
		[LocalizedDescription("LD_UltraWebMenu_P_WebMenuTarget")]
		public WebMenuTarget WebMenuTarget
		{
			// Maps the internal ComponentTarget to the public enum. Any ComponentTarget other than
			// the three menu kinds reads as HorizontalMenu.
			get
			{
				if (rp.ProjectProps.ComponentTarget == ComponentTarget.HorizontalMenu)
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;

				if (rp.ProjectProps.ComponentTarget == ComponentTarget.VerticalMenu)
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu;

				if (rp.ProjectProps.ComponentTarget == ComponentTarget.PopupMenu)
					return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu;

				return Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu;
			}
			// Each value is tested on its own; a value outside the three leaves ComponentTarget as
			// it was.
			set
			{
				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.HorizontalMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.HorizontalMenu;

				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.VerticalMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.VerticalMenu;

				if (value == Infragistics.WebUI.UltraWebNavigator.WebMenuTarget.PopupMenu)
					rp.ProjectProps.ComponentTarget = ComponentTarget.PopupMenu;
			}
		}

		[LocalizedDescription("LD_UltraWebMenu_P_Items")]
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public Items Items
		{
			// The collection is owned by rp and has no setter, so callers add and clear items in
			// place.
			get
			{
				return rp.Items;
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		public Levels Levels
		{
			get
			{
				return rp.Levels;
			}
		}

		/// <summary>
		/// Kept in a field here rather than in rp, and copied to rp.Style.Cursor at render time.
		/// </summary>
		[LocalizedDescription("LD_UltraWebTree_P_Cursor")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(Infragistics.WebUI.Shared.Cursors.Default)]
		public Infragistics.WebUI.Shared.Cursors Cursor
		{
			get
			{
				return cursor;
			}
			set
			{
				cursor = value;
			}
		}

		/// <summary>
		/// Render forces this to true for crawler requests when crawler detection is on, whatever
		/// was set.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebMenu_P_RenderAnchors")]
		public bool RenderAnchors
		{
			get
			{
				return rp.RenderAnchors;
			}
			set
			{
				rp.RenderAnchors = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebMenu_P_Padding")]
		[DefaultValue(null)]
		public Infragistics.WebUI.Shared.Padding Padding
		{
			// Padding and Margin come from rp.Style, the same object the base control style uses.
			get
			{
				return rp.Style.Padding;
			}
		}

		[LocalizedDescription("LD_UltraWebMenu_P_Margin")]
		[DefaultValue(null)]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.WebUI.Shared.Margin Margin
		{
			get
			{
				return rp.Style.Margin;
			}
		}

		/// <summary>
		/// The embedded resource name set in the constructor is the starting value, not the
		/// "ig_menuTri.gif" named in the DefaultValue attribute.
		/// </summary>
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_SubMenuImage")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[Browsable(false)]
		[DefaultValue("ig_menuTri.gif")]
		[UrlProperty]
		public string SubMenuImage
		{
			get
			{
				return rp.SubMenuImage;
			}
			set
			{
				rp.SubMenuImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSubMenuImage()
		{
			return false;
		}

		[LocalizedDescription("LD_ScrollImageTop")]
		[Browsable(false)]
		[LocalizedCategory("LC_Images")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		public string ScrollImageTop
		{
			get
			{
				return rp.ScrollImageTop;
			}
			set
			{
				rp.ScrollImageTop = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeScrollImageTop()
		{
			return false;
		}

		[DefaultValue("")]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_ScrollImageBottom")]
		[Browsable(false)]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		public string ScrollImageBottom
		{
			get
			{
				return rp.ScrollImageBottom;
			}
			set
			{
				rp.ScrollImageBottom = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeScrollImageBottom()
		{
			return false;
		}

		[Browsable(false)]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_ScrollImageTopDisabled")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		public string ScrollImageTopDisabled
		{
			get
			{
				return rp.ScrollImageTopDisabled;
			}
			set
			{
				rp.ScrollImageTopDisabled = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeScrollImageTopDisabled()
		{
			return false;
		}

		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_ScrollImageBottomDisabled")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		[Browsable(false)]
		public string ScrollImageBottomDisabled
		{
			get
			{
				return rp.ScrollImageBottomDisabled;
			}
			set
			{
				rp.ScrollImageBottomDisabled = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeScrollImageBottomDisabled()
		{
			return false;
		}

		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_ImageDirectory")]
		[DefaultValue("")]
		[UrlProperty]
		public string ImageDirectory
		{
			get
			{
				return rp.ImageDirectory;
			}
			set
			{
				rp.ImageDirectory = value;
			}
		}

		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_BackImageUrl")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		[Themeable(true)]
		[Browsable(false)]
		public string BackImageUrl
		{
			// Stored in the image set as its background image, not as a separate property in rp.
			get
			{
				return rp.menuImages.BackgroundImage.Url;
			}
			set
			{
				rp.menuImages.BackgroundImage.Url = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeBackImageUrl()
		{
			return false;
		}

		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue("")]
		[Obsolete("Deprecated. Should not be used.  Use ItemStyle instead")]
		public string DefaultItemClass
		{
			get
			{
				return rp.DefaultItemClass;
			}
			set
			{
				rp.DefaultItemClass = value;
			}
		}

		[Browsable(false)]
		[LocalizedDescription("LD_DefaultImage")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Images")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[UrlProperty]
		public string DefaultImage
		{
			get
			{
				return rp.DefaultImage;
			}
			set
			{
				rp.DefaultImage = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeDefaultImage()
		{
			return false;
		}

		/// <summary>
		/// Hides the base CssClass, so the class name is stored in rp rather than in the base
		/// control's style.
		/// </summary>
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_CSS Classes")]
		public new string CssClass
		{
			get
			{
				return rp.CssClass;
			}
			set
			{
				rp.CssClass = value;
			}
		}

		[Obsolete("Deprecated. Should not be used.  Use HoverItemStyle instead")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LocalizedCategory("LC_CSS Classes")]
		[DefaultValue("")]
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string HoverClass
		{
			get
			{
				return rp.HoverClass;
			}
			set
			{
				rp.HoverClass = value;
			}
		}

		[Browsable(false)]
		[Obsolete("Deprecated. Should not be used.  Use SeparatorStyle instead")]
		[DefaultValue(null)]
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_CSS Classes")]
		public string SeparatorClass
		{
			get
			{
				return rp.SeparatorClass;
			}
			set
			{
				rp.SeparatorClass = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_CSS Classes")]
		[Browsable(false)]
		[DefaultValue("")]
		[Editor(typeof(ClassUIEditor), typeof(UITypeEditor))]
		public string DefaultIslandClass
		{
			get
			{
				return rp.DefaultIslandClass;
			}
			set
			{
				rp.DefaultIslandClass = value;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraWebMenu_P_Styles")]
		[DefaultValue("")]
		public Styles Styles
		{
			get
			{
				return rp.styles;
			}
		}

		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraWebMenu_M_FileUrl")]
		[LocalizedCategory("LC_Data")]
		[Browsable(true)]
		public string FileUrl
		{
			get
			{
				return fileUrl;
			}
			// Trims surrounding spaces; for example, " menu.xml " is stored as "menu.xml". A null
			// value is stored as null.
			set
			{
				fileUrl = value;

				if (fileUrl != null)
					fileUrl = fileUrl.Trim();
			}
		}

		[LocalizedCategory("LC_Data")]
		[DefaultValue(typeof(FileFlags), "StylesAndItems")]
		[LocalizedDescription("LD_UltraWebMenu_P_FileFlags")]
		public FileFlags FileFlags
		{
			get
			{
				return fileFlags;
			}
			set
			{
				fileFlags = value;
			}
		}

		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraWebMenu_P_FocusOnHover")]
		[DefaultValue(true)]
		public bool FocusOnHover
		{
			get
			{
				return rp.MenuProps.focusOnHover;
			}
			set
			{
				rp.MenuProps.focusOnHover = value;
			}
		}

		[Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		[LocalizedDescription("LD_UltraWebMenu_P_XSLFile")]
		public string XSLFile
		{
			// A null or empty file reads as an empty string; PerformDataBinding reads the field
			// directly.
			get
			{
				if (xslFile != null && xslFile.Length > 0)
					return xslFile;

				return string.Empty;
			}
			set
			{
				xslFile = value;
			}
		}

		[LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFilename")]
		[DefaultValue("")]
		[LocalizedCategory("LC_JavaScript_Files")]
		public string JavaScriptFilename
		{
			get
			{
				return rp.MenuProps.JavaScriptFileName;
			}
			// One fixed script path is replaced by the embedded resource name; any other value is
			// stored unchanged and later passed to script registration in OnPreRender.
			set
			{
				if (value == "/ig_scripts2/ig_webmenu2.js")
				{
					rp.MenuProps.JavaScriptFileName = JavaScriptFileNameDefault;
					return;
				}

				rp.MenuProps.JavaScriptFileName = value;
			}
		}

		[LocalizedDescription("LD_UltraWebMenu_P_JavaScriptFileNameCommon2")]
		[LocalizedCategory("LC_JavaScript_Files")]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string JavaScriptFileNameCommon
		{
			get
			{
				return rp.JavaScriptFileNameCommon;
			}
			set
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}

		/// <summary>
		/// getRenderer reads this to force a down-level or up-level renderer, and
		/// PerformDataBinding restores it after reading an XML file.
		/// </summary>
		[Obsolete("Deprecated. Uplevel browsers only are supported - IE 5.5 and higher, etc...")]
		[DefaultValue(typeof(BrowserTarget), "Auto")]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebMenu_P_BrowserTarget")]
		public BrowserTarget BrowserTarget
		{
			get
			{
				return rp.ProjectProps.BrowserTarget;
			}
			set
			{
				rp.ProjectProps.BrowserTarget = value;
			}
		}

		/// <summary>
		/// When true, OnPreRender tells the client to post back both click and check events,
		/// whether or not any handlers are attached.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraWebMenu_P_AutoPostBack")]
		[LocalizedCategory("LC_Behavior")]
		public bool AutoPostBack
		{
			get
			{
				return rp.AutoPostBack;
			}
			set
			{
				rp.AutoPostBack = value;
			}
		}

		/// <summary>
		/// Applies the built-in default styles even when app styling is on, unlike
		/// InitializeStyles.
		/// </summary>
		public void InitializeDefaultStyles()
		{
			rp.InitializeDefaultMenuStyles();
		}

		private void ClearAll()
		{
			rp.Items.Clear();
		}

		/// <summary>
		/// Clears the control style and then the item, style and level collections.
		/// </summary>
		public void Reset()
		{
			rp.Style.Reset();
			this.Items.Clear();
			this.Styles.Clear();
			this.Levels.Clear();
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Handlers are added and removed under a lock on this instance. OnPreRender checks whether
		/// each delegate is null to decide which events the client posts back.
		/// </summary>
		public event Infragistics.WebUI.UltraWebNavigator.MenuItemClickedEventHandler MenuItemClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				menuItemClicked = (Infragistics.WebUI.UltraWebNavigator.MenuItemClickedEventHandler)Delegate.Combine(menuItemClicked,value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				menuItemClicked = (Infragistics.WebUI.UltraWebNavigator.MenuItemClickedEventHandler)Delegate.Remove(menuItemClicked,value);
			}
		}
		
		public event Infragistics.WebUI.UltraWebNavigator.MenuItemCheckedEventHandler MenuItemChecked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				menuItemChecked = (Infragistics.WebUI.UltraWebNavigator.MenuItemCheckedEventHandler)Delegate.Combine(menuItemChecked,value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				menuItemChecked = (Infragistics.WebUI.UltraWebNavigator.MenuItemCheckedEventHandler)Delegate.Remove(menuItemChecked,value);
			}
		}
		

		public event Infragistics.WebUI.UltraWebNavigator.MenuItemBoundEventHandler MenuItemBound 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				menuItemBound = (Infragistics.WebUI.UltraWebNavigator.MenuItemBoundEventHandler)Delegate.Combine(menuItemBound,value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				menuItemBound = (Infragistics.WebUI.UltraWebNavigator.MenuItemBoundEventHandler)Delegate.Remove(menuItemBound,value);
			}

		}

		/// <summary>
		/// Raised from RaisePostBackEvent for a MenuClick action; nothing happens when no handler
		/// is attached.
		/// </summary>
		internal void OnMenuItemClick(Item item)
		{
			if (menuItemClicked != null)
				menuItemClicked(this, new Infragistics.WebUI.UltraWebNavigator.WebMenuItemEventArgs(item));
		}

		/// <summary>
		/// Receives the state before the change, so handlers can compare it with item.Checked.
		/// </summary>
		public virtual void OnMenuItemChecked(Item item, bool oldChecked)
		{
			if (menuItemChecked!=null)	
				menuItemChecked(this, new Infragistics.WebUI.UltraWebNavigator.WebMenuItemCheckedEventArgs(item, oldChecked));
		}

		/// <summary>
		/// Called by BindItemChildren while the bound data item is attached to the new item, so
		/// handlers can read it.
		/// </summary>
		internal void OnMenuItemBound(Item item)
		{
			if (menuItemBound != null)
				menuItemBound(this, new Infragistics.WebUI.UltraWebNavigator.WebMenuItemEventArgs(item));
		}

		#endregion Events

		#region Data Functions

		/// <summary>
		/// Resolves a post-back address by 1-based positions. For example, "M_2_3" splits into
		/// three pieces: the first is skipped, 2 selects the second top-level item, and 3 selects
		/// that item's third child.
		/// </summary>
		protected Item NodeFromAddress(string address)
		{
			string[] pieces = address.Split('_');
			int count = pieces.Length;

			Items items = this.Items;
			Item item = null;

			for (int i = 1; i < count; i++)
			{
				// Convert.ToInt16 throws on a non-numeric piece or one outside the Int16 range
				// instead of returning a value.
				int index = System.Convert.ToInt16(pieces[i]) - 1;

				// A position of zero or past the end returns null instead of throwing.
				if (index < 0 || index >= items.Count)
					return null;
 
				item = (Item)items[index];

				if (item == null)
					return null;

				items = item.Items;
			}
			
			// An address without an underscore never enters the loop and returns null.
			return item;
		}

		/// <summary>
		/// Public version of NodeFromAddress with the same walk and the same null results.
		/// </summary>
		public Item GetItemFromId(string address)
		{
			string[] pieces = address.Split('_');
			int count = pieces.Length;

			Items items = this.Items;
			Item item = null;

			for (int i = 1; i < count; i++)
			{
				int index = System.Convert.ToInt16(pieces[i]) - 1;

				if (index < 0 || index >= items.Count)
					return null;
 
				item = (Item)items[index];

				if (item == null)
					return null;

				items = item.Items;
			}
            
			return item;
		}

		/// <summary>
		/// Expects "address:action", for example "M_2_1:Check". That example sets the second
		/// top-level item's first child to checked and raises MenuItemChecked with its earlier
		/// state. MenuClick raises MenuItemClicked, Uncheck clears the checkbox, and any other
		/// action, or any argument without exactly one colon, is ignored.
		/// </summary>
		public void RaisePostBackEvent(String eventArgument)
		{
			if (eventArgument == null)
				return;

			string[] pieces = eventArgument.Split(':');

			if (pieces == null)
				return;

			if (pieces.Length != 2)
				return;

			Item item = NodeFromAddress(pieces[0]);

			if (item != null && pieces[1] == "MenuClick") 
			{
				OnMenuItemClick(item);
			}
			else if (item != null && pieces[1] == "Check")
			{
				// The old state is read before the change, so handlers get the real earlier value
				// even when it was already checked.
				bool bOldChecked = item.Checked;
				item.Checked = true;

				// raise checked event
				OnMenuItemChecked(item, bOldChecked);

			}
			
			// Tested separately from the two branches above; the same resolved item is used.
			if(item != null && pieces[1] == "Uncheck")
			{
				bool bOldChecked = item.Checked;
				item.Checked = false;

				// raise checked event
				OnMenuItemChecked(item, bOldChecked);
			}
		}

		/// <summary>
		/// The value is read under this control's UniqueID. Returning true only for a non-empty
		/// value is what makes the page call RaisePostDataChangedEvent.
		/// </summary>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection values)
		{
			_value = values[this.UniqueID];

			if (_value != null && _value.Length > 0)
				return true; // track for update

			//When false, the postDataKey is not tracked and the RaisePostDataChanged event will not be fired
			return false;
		}

		/// <summary>
		/// Parses the posted value as segments that each end with "&lt;%;". For example,
		/// "M_1:Chck=1&lt;%;M_2:Chck=0&lt;%;" checks the first top-level item and unchecks the
		/// second. Text after the last delimiter is never processed.
		/// </summary>
		public virtual void RaisePostDataChangedEvent()
		{
			int lastIndex = 0;
			int index = _value.IndexOf("<%;", 0);
			Item item = null; 
			
			while(index >= 0)
			{
				{
					// The segment runs from just past the previous delimiter up to the current
					// one.
					string delta = _value.Substring(lastIndex, index - lastIndex);

					// determine what type of change this was
					string changeType = delta.Substring(delta.IndexOf(":") + 1, 4);
					string newVal = null;
					bool bNewChecked = false;

					if (changeType == "Chck")
					{
						// Everything after the "=" is the new state: exactly "1" means checked,
						// and any other value means unchecked.
						newVal = delta.Substring(delta.IndexOf("=") + 1);

						if (newVal == "1")
							bNewChecked = true;
						else 
							bNewChecked = false;
					}

					// The key is the item address before the colon, resolved with the same 1-based
					// walk as NodeFromAddress.
					string key = delta.Substring(0, delta.IndexOf(":"));
           				
					// iteratively get the node
					string[] pieces = key.Split('_');
					int count = pieces.Length;
           				
					Items items = this.Items;
           		
					for (int i=1;i<count;i++)
					{
						string name = pieces[i];
           				int tmp = System.Convert.ToInt16(name);
						item = items[tmp - 1];
           		
						if (item != null)
							items = item.Items;
					}

					if (item != null && changeType == "Chck")
					{
						item.Checked = bNewChecked;
					}
				}

				// Moves past the three-character delimiter so the next search starts after it.
				lastIndex = index + "<%;".Length;
				index = _value.IndexOf("<%;", lastIndex);
			}
		}
		#endregion Data Functions

		#region Databinding

		[DefaultValue(null)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraWebTree_P_DataSource")]
		[LocalizedCategory("LC_Data")]
		public override object DataSource
		{
			get
			{
				return base.DataSource;			
			}
			// Null and the data-source interfaces go to the base class and clear the other field.
			// Any other object, such as a DataSet or a list, is kept only in dataSource, so the
			// base class sees no data source and PerformDataBinding uses the DataSet/IEnumerable
			// path.
			set
			{
				if (value == null || 
					value is IHierarchicalDataSource || 
					value is IDataSource || 
					value is IHierarchicalEnumerable)
				{
					// normal for the web control
					dataSource = null;
					base.DataSource = value;
				}
				else
				{
					// back level support for v1.x that allowed DataSet or IEnumerable
					dataSource = value;
				}
			}
		}

		#endregion Databinding

		#region Load XML Functions

		/// <summary>
		/// Combines the application's physical root with the given relative file name and reads it
		/// through ReadXmlText.
		/// </summary>
		public int ReadXmlFile(string filename, bool bReadData, bool bReadStyles)
		{
			string fullPath = "";
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			fullPath += Path.Combine(rootDir, filename);

			int count = -1;

			try
			{
				XmlTextReader xmlReader = new XmlTextReader(fullPath);
				// With no resolver, external DTDs and entities in the file are not fetched.
				xmlReader.XmlResolver = null;
				try
				{
					count = ReadXmlText(xmlReader, bReadData, bReadStyles);
				}
				finally
				{
					xmlReader.Close();
				}
			}
			catch (Exception exp)
			{
				// Outside design mode any failure is thrown again. In the designer it is swallowed
				// and the method returns -1.
				if (this.Page.Site == null || !this.Page.Site.DesignMode)
					throw exp;
			}

			return count;
		}

		/// <summary>
		/// Loads the whole reader into a document first and then reads that document.
		/// </summary>
		public int ReadXmlText(XmlTextReader xmlReader, bool bReadData, bool bReadStyles)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( xmlReader );

			return ReadXmlDoc(doc, bReadData, bReadStyles);
		}


		/// <summary>
		/// XmlRead fills rp's project settings and rp directly; the flags choose whether items,
		/// styles or both are read.
		/// </summary>
		public int ReadXmlDoc(XmlDocument xmlDoc, bool bReadData, bool bReadStyles)
		{
			XmlRead reader = new XmlRead();
			return reader.ReadXmlDoc(bReadData, bReadStyles, xmlDoc, rp.projectProps, rp);
		}

		/// <summary>
		/// Clears the items and then runs the transform with the current directory set to the
		/// application's physical root, so relative paths are found from there.
		/// </summary>
		public void TransformXmlFileIn(string dataUrl, string xslFile)
		{
			this.Items.Clear();
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];

			String currentDir = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(rootDir);
 
			try
			{
				XmlRead tranform = new XmlRead();
				tranform.TransformXmlDocIn(xslFile, dataUrl, rp.projectProps, rp);
			}
			finally
			{
				// The previous directory is restored even when the transform throws.
				Directory.SetCurrentDirectory(currentDir);
			}
		}
		#endregion

		#region Finding/Searching

		/// <summary>
		/// Walks every item in the order ItemEnumerator gives them and returns the first whose text
		/// matches; null means no match.
		/// </summary>
		public Item Find(string text, bool caseSensitive)
		{
			foreach (Item item in this)
			{
				if (compare(text, item.Text, caseSensitive))
					return item;
			}

			return null;
		}
	
		/// <summary>
		/// Compares with dataTag.Equals, so a null dataTag throws a NullReferenceException on the
		/// first item.
		/// </summary>
		public Item Find(object dataTag)
		{
			foreach (Item item in this)
			{
				if (dataTag.Equals(item.Tag))
					return item;
			}

			return null;
		}

		/// <summary>
		/// Starts the enumerator from the given item, so the search continues after it instead of
		/// starting at the first item.
		/// </summary>
		public Item FindNext(Item startAfterItem, string text, bool caseSensitive)
		{
			IEnumerator en = new ItemEnumerator(this, startAfterItem);

			bool br = en.MoveNext();

			while(br)
			{
				Item item = (Item)en.Current;

				if (item != null)
				{
					if (compare(text, item.Text, caseSensitive))
						return item;
				}

				br = en.MoveNext();
			}

			return null;
		}

		/// <summary>
		/// Uses a current-culture comparison that ignores case when bCase is false. For example,
		/// "File" and "file" match only when the search is case-insensitive.
		/// </summary>
		private bool compare(string a, string b, bool bCase)
		{
            bool bResult = false;

            bResult = ( String.Compare( a, b, !bCase, System.Globalization.CultureInfo.CurrentCulture ) == 0 );

			return bResult;
		}

		public Item FindNext(Item startAfterItem, object dataTag)
		{
			IEnumerator en = new ItemEnumerator(this, startAfterItem);

			bool br = en.MoveNext();
 
			while(br)
			{
				Item item = (Item)en.Current;

				if (item != null)
				{
					if (dataTag.Equals(item.Tag))
						return item;
				}

				br = en.MoveNext();
			}

			return null;
		}

		/// <summary>
		/// Backs the foreach loops in the Find methods.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator() 
		{
			return new ItemEnumerator(this);
		}
		#endregion 

		#region Buildng the Menu

		/// <summary>
		/// Picks the renderer type and stores it in the renderer field as well as returning it.
		/// </summary>
		private NavRendererBase getRenderer()
		{
			// With no site, or in design mode, the choice rests only on EnhancedRendering; browser
			// detection below runs only for a sited control outside design mode.
			if ( (this.Site == null)	// N/A at design time
				|| ((this.Site != null) && this.Site.DesignMode) )	
			{
				if (rp.MenuProps.enhancedRendering )
				{
					renderer = new RenderDhtmlMenu3(rp);
				}
				else
				{
					renderer = new RenderDhtmlMenu(rp);
				}

				return renderer;
			}

			// A forced down-level target also sets rp.Browser before the down-level renderer is
			// built.
			if (this.BrowserTarget == Infragistics.WebUI.UltraWebNavigator.BrowserTarget.DownLevel)
			{
				rp.Browser = "Nav4";
				renderer = new RenderDownLevelMenu(rp);
			}
			else if (this.BrowserTarget == Infragistics.WebUI.UltraWebNavigator.BrowserTarget.UpLevel)
			{
				if (EnhancedRendering )
				{
					renderer = new RenderDhtmlMenu3(rp);
				}
				else
				{
					renderer = new RenderDhtmlMenu(rp);
				}
			}
			else
			{
				string browser = this.Page.Request.Browser.Browser;
				string v = this.Page.Request.Browser.Version;
				
				// Only the major version counts. For example, "5.5" gives 5 and "4.0" gives 4; a
				// version that cannot be parsed stays 0.
				string[] versionTemp = v.Split('.');
				int version = 0;

				try
				{
					if (versionTemp.Length > 0)
						version = System.Convert.ToInt32(versionTemp[0]);
				}
				catch (Exception )
				{
				};

				// IE above version 4, or Netscape above 4, gets a DHTML renderer; every other
				// browser or version gets the down-level renderer.
				if (browser == "IE")
				{
					if (version > 4)
					{
						if (EnhancedRendering )
							renderer = new RenderDhtmlMenu3(rp);
						else
							renderer = new RenderDhtmlMenu(rp);
					}
					else
					{
						renderer = new RenderDownLevelMenu(rp);
					}
				}
				else if (browser == "Netscape" && version > 4)
				{
					if (EnhancedRendering)
					{
						renderer = new RenderDhtmlMenu3(rp);
					}
					else
					{
						renderer = new RenderDhtmlMenu(rp);
					}
				}
				else
				{
					renderer = new RenderDownLevelMenu(rp);
				}
			}

			return renderer;

		}


        //This function is obsolete
		[Obsolete("Deprecated. Should not be used.")]
		public void PreRenderMenu(object sender, EventArgs e)
		{
			OnPreRender(e);
		}

		/// <summary>
		/// Copies identity into rp, picks the renderer, sets defaults, decides which events the
		/// client posts back and registers the scripts. All of this happens before Render, which
		/// reuses the chosen renderer.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			rp.UniqueID = this.UniqueID;
			rp.CleanName();
			rp.webMenu = this;			
			rp.owner = this;

			// A renderer kept from an earlier call is reused here; only Render in design mode
			// replaces it.
			if (renderer == null)
				renderer = getRenderer();

			WebAgent.HandleAppStylingPreRender();

			// Image defaults are filled in only at run time; in the designer the set is left as it
			// is.
			if (this.Site == null || !this.Site.DesignMode) 
			{
				if( rp.menuImages != null )
					rp.menuImages.SetDefaults();
			}

			// AutoPostBack turns on both post-backs. Otherwise each one is turned on only when a
			// server handler for that event is attached.
			if (AutoPostBack)
			{
				rp.FireMenuItemClickedEvent = true;
				rp.FireMenuItemCheckedEvent = true;
			}
			else
			{
				if (menuItemClicked != null)
					rp.FireMenuItemClickedEvent = true;
				else
					rp.FireMenuItemClickedEvent = false;

				if (menuItemChecked != null)
					rp.FireMenuItemCheckedEvent = true;
				else
					rp.FireMenuItemCheckedEvent = false;
			}

			// Plain string concatenation with no separator added, so the result depends on how the
			// server variable ends.
			string rootDir = this.Page.Request.ServerVariables["APPL_PHYSICAL_PATH"];
			rp.MenuProps.javaArraysFileName = rootDir;
			rp.MenuProps.javaArraysFileName +=  "HM_Arrays.js";

			// Registering for raise events is what makes the page call RaisePostBackEvent.
			// Requesting a post-back reference, whose return value is not used, makes the page
			// emit its post-back script.
			this.Page.RegisterRequiresRaiseEvent(this);
			this.Page.ClientScript.GetPostBackEventReference(this, "");

            // handle the reference to the common script resource
            Infragistics.WebUI.Shared.Util.ClientScript.RegisterCommonScriptResource(this, this.Page, rp.JavaScriptFileNameCommon);

			// Under enhanced rendering, every script name switches from webmenu.js to webmenux.js;
			// for example, "ig_webmenu.js" becomes "ig_webmenux.js".
			string cvJavaScriptFileNameDefault = JavaScriptFileNameDefault;
            string resourceName = "ig_webmenu.js";
			string cvJavaScriptFilename = this.JavaScriptFilename;
			if (EnhancedRendering)
			{			
				cvJavaScriptFilename = cvJavaScriptFilename.Replace("webmenu.js", "webmenux.js");
				cvJavaScriptFileNameDefault = cvJavaScriptFileNameDefault.Replace("webmenu.js", "webmenux.js");				
				resourceName = "ig_webmenux.js";
			}
						
			// resolve and register the only include used in this app - ig_webmenu.js
			Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude(
				cvJavaScriptFileNameDefault,
				cvJavaScriptFileNameDefault,
				cvJavaScriptFilename,
				resourceName,
				this, "IGWebMenuScript", typeof(UltraWebMenu));            

			// The renderer's general script is registered under one of two keys, depending on
			// whether it refers to HM_Loader.js.
			string s = renderer.RenderGeneralJavaScript();
			int idx = s.IndexOf("HM_Loader.js");

			if (idx != -1)
				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuDownLevel", s);
			else
				this.Page.ClientScript.RegisterClientScriptBlock(typeof(UltraWebMenu), "IGServerMenuJS", s);
			
			return; 

		}

		/// <summary>
		/// Copies runtime state into rp, applies the DrillDown rule, settles the renderer and
		/// anchor mode, and then renders inside the app-styling agent's wrapping.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			

			// A new ClientMachine is built for each render; identity and owner are set again here
			// because Render can run without a preceding PreRender.
			rp.Client = new ClientMachine(this);
			rp.UniqueID = this.UniqueID;
			rp.CleanName();
			rp.webMenu = this;
			rp.owner = this;

			if ( (this.Site != null && this.Site.DesignMode) || 
				(this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode))
			{
				rp.DesignMode = true;
			}

			// In the designer, item references are rebuilt and tied to this control on every
			// render.
			if (rp.DesignMode)
			{
				rp.Items.setReferences(null);
				rp.Items.setControl(this);
			}

			if (this.Page != null && !rp.DesignMode)
			{
				// DrillDown is allowed at run time only with enhanced rendering on a vertical
				// menu; any other combination throws.
				if (this.WebMenuStyle == WebMenuStyle.DrillDown)
					if (!EnhancedRendering || this.WebMenuTarget != WebMenuTarget.VerticalMenu)
						throw new System.Exception(SR.GetString("LE_DrillDownException"));
			}

			// Design mode always gets a new renderer, so property changes in the designer show up.
			if (renderer == null || rp.DesignMode)
				renderer = getRenderer();

			rp.Style.Cursor = Cursor;
			rp.Enabled = this.Enabled;
			rp.Visible = this.Visible;
			rp.enableViewState = this.EnableViewState;
			// Left, top and position come from the control's inline CSS attributes, not from style
			// objects.
			rp.Left = this.Attributes.CssStyle["LEFT"];
			rp.Top = this.Attributes.CssStyle["TOP"];
			rp.Position = this.Attributes.CssStyle["POSITION"];

            if (!rp.DesignMode)
            {
                //  By default, for web crawlers, we will default to rendering
                //  nodes with anchors unless RenderAnchors is explicitly set 
                //  to false.
                if (Infragistics.WebUI.WebControls.ClientMachine.IsWebCrawler(this.Page) &&
                    rp.MenuProps.enableCrawlerDetection)
                {
                    rp.RenderAnchors = true;
                }				
            }


            // The agent may wrap the writer, so the wrapped writer is the one handed to the
            // renderer; HandlePostRender runs after the renderer has finished.
            output = this.agent.HandleInitRender(output);
            WebAgent.HandleAppStylingRender(output);
			renderer.Render(output);
            this.agent.HandlePostRender();

		}

		#endregion

		#region ViewState


		/// <summary>
		/// Expects null or a three-slot array of base, rp and binding state; any other length
		/// throws. The base state is always loaded, even when it is null.
		/// </summary>
		protected override void LoadViewState(object savedState)
		{
			object baseState = null;
			object[] myState = null;
			if (savedState != null)
			{
				myState = (object[]) savedState;

				if(myState.Length != 3)
					throw new ArgumentException("Invalid ViewState");

				baseState = myState[0];
			}
			
			base.LoadViewState( baseState );

			if (myState!=null && myState[1] != null)
				((IStateManager)rp).LoadViewState(myState[1]);

			if (myState!=null && myState[2] != null)
				((IStateManager)this.DataBindings).LoadViewState(myState[2]);

			// The binder is pointed back at rp after loading.
			dataBinding.rp = rp;

			// Item references and the control link are rebuilt after the state is restored.
			rp.Items.setReferences(null);
			rp.Items.setControl(this);
		}

		/// <summary>
		/// Tracking starts for the base state, rp and the bindings together, matching the three
		/// slots saved below.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)rp).TrackViewState();
			((IStateManager)this.DataBindings).TrackViewState();
		}

		/// <summary>
		/// Returns null when all three parts are null; otherwise returns the three-slot array that
		/// LoadViewState expects.
		/// </summary>
		protected override object SaveViewState()
		{
			object baseState = base.SaveViewState();
			object baseStyleState = ((IStateManager)rp).SaveViewState();
			object dataState = ((IStateManager)this.DataBindings).SaveViewState();

			if (baseState != null || baseStyleState != null || dataState != null)
			{
				object[] myState = new object[3];
				myState[0] = baseState;
				myState[1] = baseStyleState;
				myState[2] = dataState;

				return myState;
			}
			else
				return null;
		}

		#endregion ViewState

		#region BIGDATABIDNING

		/// <summary>
		/// Stored in view state. The DataSet path needs it as a table name and throws when it is
		/// empty; the IEnumerable path also receives it.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("Data")]
		public string DataMember
		{
			get
			{
				object o = ViewState["DataMember"];

				if (o != null)
					return (string)o;
				else
					return string.Empty;

			}
			set
			{
				ViewState["DataMember"] = value;
			}
		}

		/// <summary>
		/// The order of precedence is: a file URL (transformed when an XSL file is set), then a
		/// DataSet or IEnumerable kept by the DataSource setter, then hierarchical binding through
		/// the base class.
		/// </summary>
		protected override void PerformDataBinding() 
		{
			if (fileUrl != null && fileUrl.Length > 0)
			{
				// In the designer the file is not read at all.
				if (this.Page.Site != null && this.Page.Site.DesignMode)
					return;

				if (xslFile != null && xslFile.Length > 0)
				{
					TransformXmlFileIn(fileUrl, xslFile);
					return;
				}
				else
				{
					// Reading the XML file can change project settings, so BrowserTarget is saved
					// and put back afterwards.
					BrowserTarget savedBrTarget = this.BrowserTarget;

					// Only one of these three reads matches a given fileFlags value.
					if (fileFlags == Infragistics.WebUI.UltraWebNavigator.FileFlags.ItemsOnly)
						ReadXmlFile(fileUrl, true, false);

					if (fileFlags == Infragistics.WebUI.UltraWebNavigator.FileFlags.StylesOnly)
						ReadXmlFile(fileUrl, false, true);

					if (fileFlags == Infragistics.WebUI.UltraWebNavigator.FileFlags.StylesAndItems)
						ReadXmlFile(fileUrl, true, true);

					// reset the value if this was changed
					this.BrowserTarget = savedBrTarget;				
				}
			}
			else
			{
				if (dataSource != null)
				{
					// v1.x backlevel support - databind by DataSource

					if (dataSource is System.Data.DataSet)
					{
						if (DataMember == null || DataMember.Length == 0)
							throw new DataException(SR.GetString("LE_V2_Exception_3"));

						System.Data.DataSet dataSet = (System.Data.DataSet)dataSource;
						// Binds the default view of the table named by DataMember; a missing table
						// name fails on this line.
						System.Data.DataView dataView = dataSet.Tables[DataMember].DefaultView;

						dataBinding.DataBind(dataView, DataMember, rp.Items);
					}

					// Tested on its own, not as an else branch, after the DataSet check.
					if (dataSource is System.Collections.IEnumerable)
					{
						IEnumerable enumerable = (IEnumerable)dataSource;
						dataBinding.DataBind(enumerable, DataMember, rp.Items);
					}
					return;

				}

				// v2.x style databinding
				else
				{
					base.PerformDataBinding();

					if ((!this.DesignMode && this._dataBound && this.DataSourceID == null) ||
						(this.DataSourceID.Length == 0))
					{
						if (this.DataSource == null)
							return;
					}
					// A temporary item wraps the top-level collection, so the top level can be
					// bound by the same code that binds an item's children.
					Item tempItem = new Item();
					tempItem.setItems(this.Items);

					BindTopLevelItems(tempItem);

					if ((this.DataSourceID != null && this.DataSourceID.Length > 0) || (this.DataSource != null))
					{
						// Recorded only when a data source ID or a data source exists.
						this._dataBound = true;
					}
				}
			}

		}
		
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[LocalizedDescription("TreeView_DataBindings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public virtual ItemBindingCollection DataBindings 
		{
			// Created on first access and kept afterwards, so view state tracking and loading work
			// on the same collection.
			get
			{
				if (this._bindings == null)
				{
					this._bindings = new ItemBindingCollection(this);
				}
				return this._bindings;
			}
		}


		/// <summary>
		/// Binds the top level from the base view for the wrapper's data path. It throws if a bound
		/// control gets no view, and in the designer it also throws when the view has no rows.
		/// </summary>
		private void BindTopLevelItems(Item item)
		{
            object[] args;
			HierarchicalDataSourceView view;
			IHierarchicalEnumerable enumerable;		
			view = base.GetData(item.DataPath);

			if (this.IsBoundUsingDataSourceID || this.DataSource != null)
			{
				if (view == null)
				{
                    args = new object[1] { this.ID };
					throw new InvalidOperationException(SR.GetString("TreeView_DataSourceReturnedNullView", args));
				}
				else if (this.DesignMode)
				{
					bool isEmpty = true;
					enumerable = view.Select();

					// Only checks that at least one row exists; the enumeration is selected again
					// below for the actual binding.
					foreach (object obj in enumerable)
					{
						isEmpty = false;
						break;
					}
					if (isEmpty)
					{
						throw new Exception(SR.GetString("InvalidDataSource"));
					}

				};

				enumerable = view.Select();
				if (enumerable != null)
				{
					this.BindItemChildren(item, enumerable, true, true);
				}
				else
				{
					// A null enumeration clears the top-level items instead of leaving old ones in
					// place.
					item.Items.Clear();
				}
			}
		}

		/// <summary>
		/// Clears the given item's children and creates one child per data row. When a row has
		/// children, it recurses unless the depth limit is reached. Levels count from 0 at the top;
		/// firstLevel forces 0 there instead of using the item's own level.
		/// </summary>
		private void BindItemChildren(Item menuItem, IHierarchicalEnumerable enumerable, bool ignoreLoadOnDemand, bool firstLevel)
		{
			int level = menuItem.Level + 1;

			if (firstLevel)
				level = 0;

			// With MaxDataBindDepth at 2, for example, levels 0 to 2 are bound; a level above 2
			// leaves the existing children untouched.
			if ((this.MaxDataBindDepth == -1) || (level <= this.MaxDataBindDepth))
			{
				menuItem.Items.Clear();

				foreach (object dataItem in enumerable)
				{
					IHierarchyData hierarchyData = enumerable.GetHierarchyData(dataItem);
					string text = null;
					string tag = null;
					string imgUrl = string.Empty;
					string targetUrl = string.Empty;
					string targetFrame = string.Empty;
					string toolTip = string.Empty;
					string imageUrl = string.Empty;
					bool bShowCB = false;
					string type = string.Empty;

					type = hierarchyData.Type;

					// The binding is picked by the data row's type and the current level. Without
					// a matching binding, INavigateUIData rows are used, and otherwise only the
					// row's text.
					ItemBinding binding = this.DataBindings.GetBindingFromContext( type, level);
					if (binding != null)
					{
						PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(dataItem);
						string textField = binding.TextField;

						// Each value is read from its named field first. For text, a non-empty
						// FormatString formats the field value; for example, "Item {0}" with 7
						// gives "Item 7".
						if (textField.Length > 0)
						{
							PropertyDescriptor textDescriptor = properties.Find(textField, true);							
							if (textDescriptor != null)
							{
								object textValue = textDescriptor.GetValue(dataItem);
								if (textValue != null)
								{
									if (binding.FormatString.Length > 0)
									{
										text = String.Format(binding.FormatString, textValue );
									}
									else
									{
										text = textValue.ToString();
									}
								}
							}
						}
						// The fixed binding text is used only when the field gave nothing; the
						// same field-then-fixed-value fallback follows for tag, image URL, target
						// URL and tool tip.
						if ( String.IsNullOrEmpty(text) && (binding.Text != null) && (binding.Text.Length > 0))
						{
							text = binding.Text;
						}

						string tagField = binding.TagField;

						if (tagField.Length > 0)
						{
							PropertyDescriptor tagDescriptor = properties.Find(tagField, true);
							if (tagDescriptor != null)
							{
								object tagValue = tagDescriptor.GetValue(dataItem);
								if (tagValue != null)
								{
									tag = tagValue.ToString();
								}
							}
						}
						if( tag == null || tag.Length == 0 )
						{
							tag = binding.Tag;
						}
						
						string imageUrlField = binding.ImageUrlField;

						if (imageUrlField.Length > 0)
						{
							PropertyDescriptor imageUrlDescriptor = properties.Find(imageUrlField, true);
							if (imageUrlDescriptor != null)
							{
								object imageUrlValue = imageUrlDescriptor.GetValue(dataItem);
								if (imageUrlValue != null)
								{
									imgUrl = imageUrlValue.ToString();
									if (imgUrl.StartsWith("~/http") || imgUrl.StartsWith("~/file://"))
									{
										imgUrl = imgUrl.Remove(0, 2);
									}
								}
							}
						}
						if (imgUrl.Length == 0)
						{
							imgUrl = binding.ImageUrl;
						}
	
						string targetUrlField = binding.TargetUrlField;

						if (targetUrlField.Length > 0)
						{
							PropertyDescriptor targetUrlDescriptor = properties.Find(targetUrlField, true);
							if (targetUrlDescriptor != null)
							{
								object targetUrlValue = targetUrlDescriptor.GetValue(dataItem);
								if (targetUrlValue != null)
								{
									targetUrl = targetUrlValue.ToString();
								}
							}
						}
						if (targetUrl.Length == 0)
						{
							targetUrl = binding.TargetUrl;
						}
						
						string toolTipField = binding.ToolTipField;

						if (toolTipField.Length > 0)
						{
							PropertyDescriptor toolTipDescriptor = properties.Find(toolTipField, true);
							if (toolTipDescriptor != null)
							{
								object toolTipValue = toolTipDescriptor.GetValue(dataItem);
								if (toolTipValue != null)
								{
									toolTip = toolTipValue.ToString();
								}
							}
						}
						if (toolTip.Length == 0)
						{
							toolTip = binding.ToolTip;
						}

						// Target frame and checkbox come only from the binding and have no data
						// field.
						targetFrame = binding.TargetFrame;
						bShowCB = binding.ShowCheckBox;
					}
					else if (dataItem is INavigateUIData)
					{
						// Without a binding, navigation data supplies name, value, URL and
						// description in place of the binding fields.
						INavigateUIData inavigate = (INavigateUIData)dataItem;
						text = inavigate.Name;
						tag = inavigate.Value;
						targetUrl = inavigate.NavigateUrl;
						toolTip = inavigate.Description;
					}
					// When no text was found, the row's ToString result is used.
					if (text == null)
					{
						text = dataItem.ToString();
					}

					Item itemLocal = null;
					if ((text != null) || (tag != null))
					{
						itemLocal = new Item(text, tag, imgUrl, targetUrl, targetFrame);
					}

					if (itemLocal != null)
					{
						if (toolTip.Length > 0)
						{
							itemLocal.ToolTip = toolTip;
						}

						if (bShowCB == true)
						{
							itemLocal.CheckBox = Infragistics.WebUI.UltraWebNavigator.CheckBoxes.True;
						}

						// The data path and bound flag are set before the item is added. The data
						// item is attached only while MenuItemBound runs and is detached right
						// after, so it is not kept on the item.
						itemLocal.SetDataPath(hierarchyData.Path);
						itemLocal.SetDataBound(true);
						menuItem.Items.Add(itemLocal);
						itemLocal.SetDataItem(hierarchyData.Item);
						this.OnMenuItemBound(itemLocal);
						itemLocal.SetDataItem(null);
						if (hierarchyData.HasChildren)
						{
							// The recursion guard uses a strict less-than, so an item at level
							// MaxDataBindDepth is bound but its children are not.
							if ((this.MaxDataBindDepth == -1) || (level < this.MaxDataBindDepth))
							{
								IHierarchicalEnumerable childEnumerable = hierarchyData.GetChildren();
								if (childEnumerable != null)
								{
									this.BindItemChildren(itemLocal, childEnumerable, false, false);
								}
							}
						}
					}
				}
			}
		}
		#endregion 

		#region Serialization Presets

		/// <summary>
		/// Loads the preset mask from an embedded resource on first use and then caches it. If the
		/// resource is missing the getter returns null; if loading fails the error is swallowed and
		/// null is returned, and the next call tries again.
		/// </summary>
		System.Xml.XmlDocument ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if (filterDoc != null)
					return filterDoc;

				System.Xml.XmlDocument presetDoc = null;

				Stream manifestPresetStream = null;
				XmlTextReader xmlPresetReader = null;
								
				try
				{
					manifestPresetStream = typeof(UltraWebMenu).Assembly.GetManifestResourceStream("Infragistics.WebUI.UltraWebNavigator.UltraWebMenuPresetMask.xml");

					if (manifestPresetStream == null)
						return null;

					xmlPresetReader = new XmlTextReader(manifestPresetStream);

					if (xmlPresetReader != null)
					{
						presetDoc = new XmlDocument();
						presetDoc.Load(xmlPresetReader);
					}

					filterDoc = presetDoc;
				}
				catch (Exception)
				{
				}
				finally
				{	
					// Both the reader and the resource stream are closed whether loading worked or
					// not.
					if (xmlPresetReader != null)
						xmlPresetReader.Close();
					xmlPresetReader = null;

					if (manifestPresetStream != null)
						manifestPresetStream.Close();
					manifestPresetStream = null;
				}

				return filterDoc;
			}
		}

		/// <summary>
		/// The three SavePreset overloads hand this control to the serializer and differ only in
		/// where the output goes.
		/// </summary>
		public void SavePreset(string filePath, string name, 
			string desc,  PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}		
		
		public void SavePreset(System.IO.TextWriter textWriter, string name, 
			string desc,  PresetType presetType)
		{
			Serializer.SavePreset(this, textWriter, name, desc, presetType);
		}	

		public void SavePreset(System.IO.Stream stream, string name, 
			string desc,  PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		
		/// <summary>
		/// The three LoadPreset overloads pass the reset flag straight to the serializer along with
		/// their source.
		/// </summary>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		public void LoadPreset(System.IO.Stream stream, bool reset)
		{
			Serializer.LoadPreset(this, stream, reset);
		}

		public void LoadPreset(System.IO.TextReader reader, bool reset)
		{
			Serializer.LoadPreset(this, reader, reset);
		}

		#endregion
		#region Resource Archival Support

		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Images")]
		[LocalizedDescription("LD_UltraWebMenu_P_Images")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuImageUrls Images
		{
			// The image set created in the constructor; BackImageUrl reads and writes its
			// background image.
			get
			{
				return rp.menuImages;
			}
		}

		#endregion

		#region IUltraLicensedComponent

        /// <summary>
        /// Disposes the license once and sets the field to null, so a second Dispose skips it; then
        /// disposes the base control.
        /// </summary>
        public override void Dispose()
		{
			if (this.license != null)
			{
				((License)license).Dispose();
				license = null;
			}
			base.Dispose();
		}

		Infragistics.WebUI.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#region ACTIVATION


		
		[LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraWebMenu_P_Aboutgetreturn")]
		[DesignOnly(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ParenthesizePropertyName( true )]
		[Editor( "Infragistics.WebUI.Shared.AboutDialogEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor) )]
		public object About
		{
			// Always null; the attributes mark it as a design-time entry that opens a dialog
			// editor.
			get
			{
				return null;
			}
		}


		#endregion

        #region Static
        /// <summary>
        /// Each image has two defaults: an embedded resource name and a plain file name used under
        /// app styling. The constructor uses the resource name of the submenu image.
        /// </summary>
        internal static string ScrollImageBottomDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menu_scrolldown.gif";
        internal static string AppStyling_ScrollImageBottomDefault = "ig_menu_scrolldown.gif";

        internal static string ScrollImageBottomDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menu_scrolldown_disabled.gif";
        internal static string AppStyling_ScrollImageBottomDisabledDefault = "ig_menu_scrolldown_disabled.gif";

        internal static string ScrollImageTopDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menu_scrollup.gif";
        internal static string AppStyling_ScrollImageTopDefault = "ig_menu_scrollup.gif";

        internal static string ScrollImageTopDisabledDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menu_scrollup_disabled.gif";
        internal static string AppStyling_ScrollImageTopDisabledDefault = "ig_menu_scrollup_disabled.gif";

        internal static string SubMenuImageDefault = "Infragistics.WebUI.UltraWebNavigator.Img.ig_menuTri.gif";
        internal static string AppStyling_SubMenuImageDefault = "ig_menuTri.gif";
        #endregion
	}
}
