/*
 * Holds a pair of lazily created images, one for an item's normal state and one for its hover
 * state, plus a private state bag, and carries all three across postbacks through the view state
 * interface. Each child object is created on first read, and if tracking is already on it starts
 * tracking at once. Saving packs the bag, default image and hover image into a three-slot array in
 * that fixed order. Loading reads the same slots back, so the two methods must keep that order in
 * step. Children that were never created are saved as null and skipped when loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Summary description for ItemImageUrls.
	/// </summary>
	public class ItemImageUrls :  IStateManager
	{


		#region Member Variables

		/// <summary>
		/// Set by the constructor overload or by TrackViewState, and checked whenever a child
		/// object is lazily created.
		/// </summary>
		private bool				_isTrackingViewState;
		private StateBag			_viewState;
		private SimpleImage			_defaultImage;
		private SimpleImage			_hoverImage;

		#endregion Member Variables


		#region Constructors

        /// <summary>
        /// Creates an instance of the <see cref="ItemImageUrls"/> class
        /// </summary>
		public ItemImageUrls( )
		{
		}

        /// <summary>
        /// Creates an instance of the <see cref="ItemImageUrls"/> class
        /// </summary>
		public ItemImageUrls( bool isTrackingViewState ) : this()
		{
			this._isTrackingViewState = isTrackingViewState;
		}

		#endregion Constructors


		#region Properties

		#region DefaultImage 

		///<summary>
		/// Gets a reference to the image code element.  Use this to access the nodes IE Code.
		///</summary>
        /// <value>The SimpleImage that represents the normal state of the node.</value>
		[
		Category("Appearance"),
		DefaultValue(""),
		LocalizedDescription("LD_PropertyObject_P_Image"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		NotifyParentProperty(true)
		]
		public SimpleImage DefaultImage 
		{
			get
			{
				if ( this._defaultImage == null )
				{
					// Created on first read, so an item whose images are never touched keeps this
					// field null and saves nothing for it.
					this._defaultImage = new SimpleImage( null );

					// Without this, an image created after tracking began would not record its
					// changes, and they would be lost on the next postback.
					if ( this._isTrackingViewState )
						((IStateManager)this._defaultImage).TrackViewState();
				}

				return this._defaultImage;
			}
		}

		#endregion DefaultImage 

		#region HoverImage 

		///<summary>
		/// Gets a reference to the image code element.  Use this to access the nodes IE Code.
		///</summary>
        /// <value>The SimpleImage that represents the node when it's hovered.</value>
		[
		Category("Appearance"),
		DefaultValue(""),
		LocalizedDescription("LD_PropertyObject_P_HoverImage"),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		NotifyParentProperty(true)
		]
		public SimpleImage HoverImage 
		{ 
			get
			{
				if ( this._hoverImage == null )
				{
					this._hoverImage = new SimpleImage( null );

					if ( this._isTrackingViewState )
						((IStateManager)this._hoverImage).TrackViewState();
				}

				return this._hoverImage;
			}
		}
		#endregion HoverImage
 
		#endregion Properties


		#region Methods

		#region ShouldSerialize

		///<summary>
		/// Indicates whether or not the ImageCode object instance has changed and needs to be serialized in the control
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerialize( )
		{
			// True if either image exists and reports changes; an image never created counts as
			// unchanged, and this check never creates one.
			return this._defaultImage != null && this._defaultImage.ShouldSerialize( ) ||
				   this._hoverImage   != null && this._hoverImage.ShouldSerialize( );
		}

		#endregion ShouldSerialize
 
		#region Reset 

		///<summary>
		/// Clears out the ImageCode object instance
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset( )
		{
			// Only objects that already exist are reset, so Reset never allocates anything.
			if ( this._defaultImage != null )
				this._defaultImage.Reset( );

			if ( this._hoverImage != null )
				this._hoverImage.Reset( ); 
			
			if ( this._viewState != null )
				this._viewState.Clear( );
		}

		#endregion Reset
 
		#endregion Methods


		#region IStateManager Interface

		#region ViewState

		/// <summary>
		/// Created lazily with case-sensitive keys, and tracking is started to match the owner's
		/// current tracking flag.
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		protected StateBag ViewState
		{
			get 
			{
				if ( this._viewState == null )
				{
					this._viewState = new StateBag( false );

					if ( this._isTrackingViewState )
						((IStateManager)this._viewState).TrackViewState( );
				}

				return this._viewState;
			}
		}

		#endregion ViewState

		#region IState_IsTrackingViewState

		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		#endregion IState_IsTrackingViewState

		#region IState_LoadViewState

		void System.Web.UI.IStateManager.LoadViewState( object savedState )
		{
			if ( savedState != null )
			{
				OnLoadViewState(savedState);
			}
		}

		protected virtual void OnLoadViewState( object savedState )
		{
			// Expects the array built by SaveViewState: slot 0 is the bag, slot 1 the default
			// image and slot 2 the hover image. Any other shape is ignored without error.
			Object[] myState = savedState as Object[];

			if ( myState != null 
				&& myState.Length >= 3 )
			{
				if ( myState[0] != null )
				{
					((IStateManager)(this.ViewState)).LoadViewState( myState[0] );
				}

				// Reading through the property creates the image when it is missing, so the saved
				// state always has an object to load into.
				if ( myState[1] != null )
				{
					((IStateManager)(this.DefaultImage)).LoadViewState( myState[1] );
				}

				if ( myState[2] != null )
				{
					((IStateManager)(this.HoverImage)).LoadViewState( myState[2] );
				}
			}
		}
        #endregion IState_LoadViewState

		#region IState_SaveViewState

		Object System.Web.UI.IStateManager.SaveViewState( )
		{
			ArrayList stateList = new ArrayList( );

			// OnSaveViewState fills the list in slot order, and the cast requires overrides to
			// keep returning an ArrayList.
			Object[] tempState = ((ArrayList)this.OnSaveViewState(stateList)).ToArray();

			// Counts the non-null slots. For example, [null, state, null] gives 1, and the array
			// is returned with its nulls so the slots stay aligned; [null, null, null] gives 0 and
			// null is returned, so nothing is stored.
			int len = tempState.Length;

			for(int i=0;i<tempState.Length;i++)
			{
				if (tempState[i]==null)
					len--;
			}

			if (len!=0)
				return tempState;

			return null;
		}

		protected virtual IList OnSaveViewState( IList stateList )
		{
			object viewStateStruct = null;

			// An empty bag is saved as null rather than as an empty state.
			if ( this.ViewState.Count > 0 )
				viewStateStruct = ((IStateManager)(this.ViewState)).SaveViewState();
			stateList.Add(viewStateStruct);

			object defaultImage = null;
			// Checks the field rather than the property, so saving never creates an image.
			if ( this._defaultImage != null )
				defaultImage = ((IStateManager)(this.DefaultImage)).SaveViewState( );
			stateList.Add(defaultImage);

			object hoverImage = null;
			if ( this._hoverImage != null )
				hoverImage = ((IStateManager)(this.HoverImage)).SaveViewState( );
			stateList.Add(hoverImage);
			

			return stateList;
		}

		#endregion IState_SaveViewState
 
		#region IState_TrackViewState
 
		void System.Web.UI.IStateManager.TrackViewState( )
		{
			// The flag is set before the children are told, so any child created later also starts
			// tracking through the lazy getters.
			this._isTrackingViewState = true;
			this.OnTrackViewState( );
		}

		protected virtual void OnTrackViewState( )
		{
			if ( this._viewState != null )
				((IStateManager)(this._viewState)).TrackViewState( );

			if ( this._defaultImage != null )
				((IStateManager)this._defaultImage).TrackViewState( );

			if ( this._hoverImage != null )
				((IStateManager)this._hoverImage).TrackViewState( );
		}
 
		#endregion IState_TrackViewState

		#endregion IStateManager Interface

		/// <summary>
		/// Marks both existing images dirty so their whole state is saved, not only what changed
		/// after tracking began; images never created are left alone.
		/// </summary>
		internal void SetDirty( ) 
		{ 
			if ( this._defaultImage != null )
				this._defaultImage.SetDirty( );

			if ( this._hoverImage != null )
				this._hoverImage.SetDirty( );
		}

	}
}
