/*
 * Holds the names of client-side script functions for 25 tree events, each stored as a string in a
 * StateBag under a key equal to the property name. The ViewState property creates the bag lazily.
 * The explicit IStateManager members let an owner turn tracking on, save the bag and load it back;
 * a value assigned before TrackViewState is not marked dirty, so SaveViewState leaves it out.
 * Reset fills every event with an empty string, CopyFrom copies all 25 values, and
 * CopyFromSerializable copies only those the source has set.
 */
using System;
using System.ComponentModel;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebNavigator
{
    using System.Web;
    using System.Web.UI;
	
	/// <summary>
	/// Properties that are bound to client side tree events.
	/// </summary>
	[Serializable()]
	public class TreeClientSideEvents : IStateManager
	{
        #region Constructors
		/// <summary>
		/// Allocates nothing; the StateBag appears only on the first read or write of an event
		/// property, through ViewState.
		/// </summary>
		public TreeClientSideEvents() 
        {
		}
		#endregion //Constructors
	
		#region Properties (Public)

		#region DragStart

		/// <summary>
		/// Gets/Sets the script function to call on the 'DragStart' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragStart")]
		public string DragStart
		{
			// An event that was never assigned reads as null, not as an empty string; that
			// difference decides what CopyFromSerializable copies.
			get
			{
				object savedValue = 
					ViewState["DragStart"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// Writes straight into the bag; if tracking is already on, the entry is marked dirty
			// and goes into the next SaveViewState.
			set
			{
				ViewState["DragStart"] = value;
			}
		}

		#endregion //DragStart

		#region Drag

		/// <summary>
		/// Gets/Sets the script function to call on the 'Drag' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drag")]
		public string Drag
		{
			// The key string must stay the same across page cycles: state saved under "Drag" on
			// one request is found by that same key when LoadViewState restores it.
			get
			{
				object savedValue = 
					ViewState["Drag"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// The text is not checked; any string, including an empty one, is stored as given.
			set
			{
				ViewState["Drag"] = value;
			}
		}

		#endregion //Drag

		#region Drop
		/// <summary>
		/// Gets/Sets the script function to call on the 'Drop' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_Drop")]
		public string Drop
		{
			// The bag is built with ignoreCase false, so "Drop" and "drop" would be separate
			// entries; each key here matches its property name exactly.
			get
			{
				object savedValue = 
					ViewState["Drop"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// Assigning null makes the getter return null again, which CopyFromSerializable treats
			// as not set.
			set
			{
				ViewState["Drop"] = value;
			}
		}

		#endregion //Drop

		#region DragEnd
		/// <summary>
		/// Gets/Sets the script function to call on the 'DragEnd' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnd")]
		public string DragEnd
		{
			// DragEnd follows the same read and write pattern as the other six drag events, all
			// declared with the argument list oTree, oNode, oDataTransfer, oEvent.
			get
			{
				object savedValue = 
					ViewState["DragEnd"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				ViewState["DragEnd"] = value;
			}
		}
		#endregion //DragEnd

		#region DragEnter
		/// <summary>
		/// Gets/Sets the script function to call on the 'DragEnter' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragEnter")]
		public string DragEnter
		{
			get
			{
				object savedValue = 
					ViewState["DragEnter"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				ViewState["DragEnter"] = value;
			}
		}
		#endregion //DragEnter

		#region DragLeave
		/// <summary>
		/// Gets/Sets the script function to call on the 'DragLeave' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragLeave")]
		public string DragLeave
		{
			// Reads and writes go through the ViewState property, never _viewState directly, so
			// neither can meet a null bag.
			get
			{
				object savedValue = 
					ViewState["DragLeave"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				ViewState["DragLeave"] = value;
			}
		}
		#endregion //DragLeave

		#region DragOver
		/// <summary>
		/// Gets/Sets the script function to call on the 'DragOver' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("oTree, oNode, oDataTransfer, oEvent")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DragOver")]
		public string DragOver
		{
			// Even a read creates the bag, so a read before tracking starts still leaves a
			// non-null _viewState for SaveViewState to process.
			get
			{
				object savedValue = 
					ViewState["DragOver"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set
			{
				ViewState["DragOver"] = value;
			}
		}
		#endregion //DragOver

		#region AfterBeginNodeEdit

		/// <summary>
		/// Gets/Sets the script function to call on the 'AfterBeginNodeEdit' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterBeginNodeEdit")]
		public string AfterBeginNodeEdit {
			// From here on the declared argument lists use tree and node ids (treeId, nodeId)
			// instead of the object arguments of the drag events.
			get {
				object savedValue = 
					ViewState["AfterBeginNodeEdit"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// Reset assigns "" here, so after a Reset this property reads as an empty string, not
			// null.
			set {
				ViewState["AfterBeginNodeEdit"] = value;
			}
		}

		#endregion //AfterBeginNodeEdit

		#region AfterEndNodeEdit

		/// <summary>
		/// Gets/Sets the script function to call on the 'AfterEndNodeEdit' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterEndNodeEdit")]
		public string AfterEndNodeEdit {
			get {
				object savedValue = 
					ViewState["AfterEndNodeEdit"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// If tracking is off when this runs, the value is not marked dirty and is lost after
			// the current request unless it is assigned again after TrackViewState.
			set {
				ViewState["AfterEndNodeEdit"] = value;
			}
		}

		#endregion //AfterEndNodeEdit

		#region AfterNodeSelectionChange

		/// <summary>
		/// Gets/Sets the script function to call on the 'AfterNodeSelectionChange' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeSelectionChange")]
		public string AfterNodeSelectionChange {
			// Paired with BeforeNodeSelectionChange, whose declared arguments carry the old and
			// the new node id.
			get {
				object savedValue = 
					ViewState["AfterNodeSelectionChange"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["AfterNodeSelectionChange"] = value;
			}
		}

		#endregion //AfterNodeSelectionChange

		#region AfterNodeUpdate

		/// <summary>
		/// Gets/Sets the script function to call on the 'AfterNodeUpdate' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_AfterNodeUpdate")]
		public string AfterNodeUpdate {
			get {
				object savedValue = 
					ViewState["AfterNodeUpdate"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["AfterNodeUpdate"] = value;
			}
		}

		#endregion //AfterNodeUpdate

		#region BeforeBeginNodeEdit

		/// <summary>
		/// Gets/Sets the script function to call on the 'BeforeBeginNodeEdit' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeBeginNodeEdit")]
		public string BeforeBeginNodeEdit {
			// BeforeBeginNodeEdit keeps the same treeId, nodeId list as its After counterpart,
			// unlike BeforeEndNodeEdit and BeforeNodeUpdate, which add newValue.
			get {
				object savedValue = 
					ViewState["BeforeBeginNodeEdit"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["BeforeBeginNodeEdit"] = value;
			}
		}

		#endregion //BeforeBeginNodeEdit

		#region BeforeEndNodeEdit

		/// <summary>
		/// Gets/Sets the script function to call on the 'BeforeEndNodeEdit' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, newValue")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeEndNodeEdit")]
		public string BeforeEndNodeEdit {
			// Declared with a third argument, newValue, after treeId and nodeId; BeforeNodeUpdate
			// has the same list.
			get {
				object savedValue = 
					ViewState["BeforeEndNodeEdit"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["BeforeEndNodeEdit"] = value;
			}
		}

		#endregion //BeforeEndNodeEdit

		#region BeforeNodeSelectionChange

		/// <summary>
		/// Gets/Sets the script function to call on the 'BeforeNodeSelectionChange' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, oldNodeId, newNodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeSelectionChange")]
		public string BeforeNodeSelectionChange {
			// This is the only event declared with both oldNodeId and newNodeId.
			get {
				object savedValue = 
					ViewState["BeforeNodeSelectionChange"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["BeforeNodeSelectionChange"] = value;
			}
		}

		#endregion //BeforeNodeSelectionChange

		#region BeforeNodeUpdate

		/// <summary>
		/// Gets/Sets the script function to call on the 'BeforeNodeUpdate' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, newValue")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_BeforeNodeUpdate")]
		public string BeforeNodeUpdate {
			get {
				object savedValue = 
					ViewState["BeforeNodeUpdate"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["BeforeNodeUpdate"] = value;
			}
		}

		#endregion //BeforeNodeUpdate

		#region NodeChecked

		/// <summary>
		/// Gets/Sets the script function to call on the 'NodeChecked' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, bChecked")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeChecked")]
		public string NodeChecked {
			// Declared with bChecked as its third argument.
			get {
				object savedValue = 
					ViewState["NodeChecked"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["NodeChecked"] = value;
			}
		}

		#endregion //NodeChecked

		#region EditKeyDown

		/// <summary>
		/// Gets/Sets the script function to call on the 'EditKeyDown' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, keyCode")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyDown")]
		public string EditKeyDown {
			// Both edit key events pass nodeId as well as keyCode.
			get {
				object savedValue = 
					ViewState["EditKeyDown"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["EditKeyDown"] = value;
			}
		}

		#endregion //EditKeyDown

		#region EditKeyUp

		/// <summary>
		/// Gets/Sets the script function to call on the 'EditKeyUp' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, keyCode")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_EditKeyUp")]
		public string EditKeyUp {
			get {
				object savedValue = 
					ViewState["EditKeyUp"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["EditKeyUp"] = value;
			}
		}

		#endregion //EditKeyUp

		#region InitializeTree

		/// <summary>
		/// Gets/Sets the script function to call on the 'InitializeTree' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_InitializeTree")]
		public string InitializeTree {
			// The only event declared with a single argument, treeId.
			get {
				object savedValue = 
					ViewState["InitializeTree"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["InitializeTree"] = value;
			}
		}

		#endregion //InitializeTree

		#region KeyDown

		/// <summary>
		/// Gets/Sets the script function to call on the 'KeyDown' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, keyCode")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyDown")]
		public string KeyDown {
			get {
				object savedValue = 
					ViewState["KeyDown"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// KeyDown and KeyUp are declared with treeId and keyCode only, with no node id.
			set {
				ViewState["KeyDown"] = value;
			}
		}

		#endregion //KeyDown

		#region KeyUp

		/// <summary>
		/// Gets/Sets the script function to call on the 'KeyUp' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, keyCode")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_KeyUp")]
		public string KeyUp {
			get {
				object savedValue = 
					ViewState["KeyUp"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["KeyUp"] = value;
			}
		}

		#endregion //KeyUp

		#region NodeClick

		/// <summary>
		/// Gets/Sets the script function to call on the 'NodeClick' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId, button")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeClick")]
		public string NodeClick {
			// Declared with a button argument after treeId and nodeId.
			get {
				object savedValue = 
					ViewState["NodeClick"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["NodeClick"] = value;
			}
		}

		#endregion //NodeClick

		#region NodeCollapse

		/// <summary>
		/// Gets/Sets the script function to call on the 'NodeCollapse' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeCollapse")]
		public string NodeCollapse {
			get {
				object savedValue = 
					ViewState["NodeCollapse"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["NodeCollapse"] = value;
			}
		}

		#endregion //NodeCollapse

		#region NodeExpand

		/// <summary>
		/// Gets/Sets the script function to call on the 'NodeExpand' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_NodeExpand")]
		public string NodeExpand {
			// NodeExpand, NodeCollapse and DemandLoad share the treeId, nodeId argument list.
			get {
				object savedValue = 
					ViewState["NodeExpand"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			set {
				ViewState["NodeExpand"] = value;
			}
		}

		#endregion //NodeExpand

		#region DemandLoad

		/// <summary>
		/// Gets/Sets the script function to call on the 'DemandLoad' event.
		/// </summary>
		[Editor(ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("treeId, nodeId")]
		[NotifyParentProperty(true)]                    
		[LocalizedDescription("LD_TreeClientSideEvents_P_DemandLoad")]
		public string DemandLoad {
			get {
				object savedValue = 
					ViewState["DemandLoad"];
				if (savedValue != null)
					return (string)savedValue;
				else
					return null;
			}
			// Last of the 25 event properties; a new event needs matching lines in Reset, CopyFrom
			// and CopyFromSerializable, which name every property by hand.
			set {
				ViewState["DemandLoad"] = value;
			}
		}

		#endregion //DemandLoad
	
		#endregion //Properties (Public)

		#region OverridenMethods (Public)

		/// <summary>
		/// Returns a textual representation of the current state of the object.
		/// </summary>
		public override string ToString() 
		{
			// Gives an empty string whatever events are set.
			return(string.Empty);
		}

		#endregion //OverridenMethods (Public)

		#region General Methods (Public)

		/// <summary>
		/// Resets the class to its original state
		/// </summary>
		public void Reset() 
		{
			// Uses empty strings rather than null, so all 25 keys end up present in the bag, and
			// with tracking on all are marked dirty and saved. A later CopyFromSerializable from a
			// reset source copies these "" values, since they are not null.
			AfterBeginNodeEdit = "";
			AfterEndNodeEdit = "";
			AfterNodeSelectionChange = "";
			AfterNodeUpdate = "";
			BeforeBeginNodeEdit = "";
			BeforeEndNodeEdit = "";
			BeforeNodeSelectionChange = "";
			BeforeNodeUpdate = "";
			NodeChecked = "";
			EditKeyDown = "";
			EditKeyUp = "";
			InitializeTree = "";
			KeyDown = "";
			KeyUp = "";
			NodeClick = "";
			NodeCollapse = "";
			NodeExpand = "";
			DemandLoad = "";
			DragStart = "";
			Drag = "";
			Drop = "";
			DragEnd = "";
			DragEnter = "";
			DragLeave = "";
			DragOver = "";
		}

		/// <summary>
		/// Copies the parameters from the passed in TreeClientSideEvents into this instance.
		/// </summary>
		public TreeClientSideEvents CopyFrom(TreeClientSideEvents passin) 
		{
			// Copies without any check, so a null in the source clears the matching event here; a
			// null passin throws NullReferenceException on this first read.
			AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			AfterEndNodeEdit = passin.AfterEndNodeEdit;
			AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			AfterNodeUpdate = passin.AfterNodeUpdate;
			BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			BeforeNodeUpdate = passin.BeforeNodeUpdate;
			NodeChecked = passin.NodeChecked;
			EditKeyDown = passin.EditKeyDown;
			EditKeyUp = passin.EditKeyUp;
			InitializeTree = passin.InitializeTree;
			KeyDown = passin.KeyDown;
			KeyUp = passin.KeyUp;
			NodeClick = passin.NodeClick;
			NodeCollapse = passin.NodeCollapse;
			NodeExpand = passin.NodeExpand;
			DemandLoad = passin.DemandLoad;
			DragStart = passin.DragStart;
			Drag = passin.Drag;
			Drop = passin.Drop;
			DragEnd = passin.DragEnd;
			DragEnter = passin.DragEnter;
			DragLeave = passin.DragLeave;
			DragOver = passin.DragOver;
			// Returns the source object passed in, not this instance.
			return passin;
		}

		/// <summary>
		/// Copies the parameters from the serializable passed in TreeClientSideEvent into this instance
		/// </summary>
		internal TreeClientSideEvents CopyFromSerializable(TreeClientSideEvents passin) 
		{
						 
			// Only non-null source values overwrite. For example, with target NodeClick "a" and
			// source NodeClick never set, the target keeps "a"; if the source was Reset, its
			// NodeClick is "" and the target becomes "".
			if(passin.AfterBeginNodeEdit!=null)
			{
                AfterBeginNodeEdit = passin.AfterBeginNodeEdit;
			}
			if(passin.AfterEndNodeEdit!=null)
			{
                AfterEndNodeEdit = passin.AfterEndNodeEdit;
			}
			if(passin.AfterNodeSelectionChange!=null)
			{
                AfterNodeSelectionChange = passin.AfterNodeSelectionChange;
			}
			if(passin.AfterNodeUpdate!=null)
			{
                AfterNodeUpdate = passin.AfterNodeUpdate;
			}
			if(passin.BeforeBeginNodeEdit!=null)
			{
                BeforeBeginNodeEdit = passin.BeforeBeginNodeEdit;
			}
			if(passin.BeforeEndNodeEdit!=null)
			{
                BeforeEndNodeEdit = passin.BeforeEndNodeEdit;
			}
			if(passin.BeforeNodeSelectionChange!=null)
			{
                BeforeNodeSelectionChange = passin.BeforeNodeSelectionChange;
			}
			if(passin.BeforeNodeUpdate!=null)
			{
                BeforeNodeUpdate = passin.BeforeNodeUpdate;
			}
			if(passin.NodeChecked!=null)
			{
                NodeChecked = passin.NodeChecked;
			}
			if(passin.EditKeyDown!=null)
			{
                EditKeyDown = passin.EditKeyDown;
			}
			if(passin.EditKeyUp!=null)
			{
                EditKeyUp = passin.EditKeyUp;
			}
			if(passin.InitializeTree!=null)
			{
                InitializeTree = passin.InitializeTree;
			}
			if(passin.KeyDown!=null)
			{
                KeyDown = passin.KeyDown;
			}
			if(passin.KeyUp!=null)
			{
                KeyUp = passin.KeyUp;
			}
			if(passin.NodeClick!=null)
			{
                NodeClick = passin.NodeClick;
			}
			if(passin.NodeCollapse!=null)
			{
                NodeCollapse = passin.NodeCollapse;
			}
			if(passin.NodeExpand!=null)
			{
                NodeExpand = passin.NodeExpand;
			}
			if(passin.DemandLoad!=null)
			{
                DemandLoad = passin.DemandLoad;
			}
			if(passin.DragStart!=null)
			{
                DragStart = passin.DragStart;
			}
			if(passin.Drag!=null)
			{
                Drag = passin.Drag;
			}
			if(passin.Drop!=null)
			{
                Drop = passin.Drop;
			}
			if(passin.DragEnd!=null)
			{
                DragEnd = passin.DragEnd;
			}
			if(passin.DragEnter!=null)
			{
                DragEnter = passin.DragEnter;
			}
			if(passin.DragLeave!=null)
			{
                DragLeave = passin.DragLeave;
			}
			// Each field is checked on its own, so the order of these checks does not change the
			// result.
			if(passin.DragOver!=null)
			{
                DragOver = passin.DragOver;
			}
			// Like CopyFrom, returns the source argument.
			return passin;
		}

		#endregion //General Methods (Public)

		#region Properties (Protected)

        /// <summary>
        /// Used internally to track the entire collection of all the properties
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected StateBag ViewState
        {
            get
            {
                // Created on first access by any property read or write.
                if(this._viewState == null)
                {
                    // The false argument makes key lookup case-sensitive.
                    this._viewState = new StateBag( false );
                    // If TrackViewState ran before the bag existed, the new bag starts tracking at
                    // once so later writes are marked dirty.
                    if(this._isTrackingViewState)
                    {
                        ((IStateManager)this._viewState).TrackViewState( );
                    }
                }
                return this._viewState;
            }
        }

		#endregion //Properties (Protected)
    
		#region Internal IStateManager code

        // IStateManager

        #region IsTrackingViewState

        bool IStateManager.IsTrackingViewState 
        {
            get
            {
                // Reports the flag set by TrackViewState, even when no bag exists yet.
                return this._isTrackingViewState;
            }
        }
		#endregion //IsTrackingViewState

		#region LoadViewState

		/// <summary>
		/// Goes through the ViewState property, so loading creates the bag if needed, tracking
		/// first when the flag is already set.
		/// </summary>
		void IStateManager.LoadViewState( object savedState ) 
        {
            ((IStateManager)this.ViewState).LoadViewState( savedState );
        }
		#endregion //LoadViewState

		#region SaveViewState

		object IStateManager.SaveViewState( ) 
		{
            // Returns null without creating a bag when no event was ever read or written, so an
            // untouched instance contributes no saved state.
            if ( null != this._viewState )
                return ((IStateManager)this._viewState).SaveViewState( );
            else
                return null;
        
		}
		#endregion //SaveViewState

		#region TrackViewState

		void IStateManager.TrackViewState( ) 
		{
            // The flag is set first so that a bag created later by ViewState also starts tracking.
            this._isTrackingViewState = true;

            // An existing bag is switched on directly; without this, writes made from now on would
            // not be marked dirty and SaveViewState would leave them out.
            if( null != this._viewState )
            {
                ((IStateManager)this._viewState).TrackViewState( );			
            }
 		}
		#endregion //TrackViewState
        
		#endregion //Internal IStateManager code

		#region Class Members (Private)

        #region Protected
	
        /// <summary>
        /// Boolean flag indicating whether view state is being tracked
        /// </summary>
        private bool _isTrackingViewState;

        /// <summary>
        /// StateBag object is used to track viewstate
        /// </summary>
        private System.Web.UI.StateBag _viewState;
        #endregion //Protected
		
		#region Private Constants

		/// <summary>
		/// ClientSideEvent broken out here so the reference to it can be easily
		/// changed based off of the runtime environment
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v10.3, Version=10.3.20103.2056, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		#endregion //Private Constants
		
		#endregion //Class Members (Private)
	}
}
