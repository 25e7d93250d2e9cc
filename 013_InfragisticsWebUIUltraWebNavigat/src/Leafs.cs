/*
 * Keeps ordered child lists for a tree of Leaf nodes and, in a derived collection, for Item nodes
 * whose state must survive postbacks. Each collection knows the leaf that owns it, and each added
 * leaf is pointed back at its collection. These links let a collection find its web control by
 * climbing up through owners, and let the sibling and depth-first lookups work. The Item
 * collection saves every child's full state as an ordered list. On load it clears itself and
 * builds one new Item per saved entry, so the saved order defines the rebuilt list.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebNavigator
{
	/// <summary>
	/// Used as a collection of Leaf objects for the UltraWebMenu.
	/// </summary>
	public class LeafCollection : CollectionBase
	{
		/// <summary>
		/// The leaf whose children this collection holds; null for a collection with no owner leaf.
		/// </summary>
		internal Leaf _ownerLeaf;

		internal void setControl(WebControl control)
		{
			this._control = control;
		}

		private WebControl _control;
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal WebControl Control
		{
			// Uses the control set directly if there is one; otherwise asks the collection that
			// contains the owner leaf, so the lookup climbs to the nearest ancestor collection
			// that was given a control.
			get 
			{
				if (this._control != null)
					return this._control;
				else if (this._ownerLeaf != null) 
				{
					if (this._ownerLeaf._ownerLeafs != null) 
						return this._ownerLeaf._ownerLeafs.Control;
					else 
						return null;
				} 
				else 
					return null;
			}
		}

		public LeafCollection()
		{
		}

		public LeafCollection(Leaf ownerLeaf)
		{
			this._ownerLeaf = ownerLeaf;
		}
		
		internal void setParentLeaf(Leaf parentLeaf)
		{
			this._ownerLeaf = parentLeaf;
		}

		/// <summary>
		/// Points every child back at this collection and repeats for each child's own children, so
		/// owner and control lookups work throughout the subtree.
		/// </summary>
		internal void setReferences(Leaf ParentLeaf)
		{
			this._ownerLeaf = ParentLeaf;

			foreach ( Leaf l in this.List ) 
			{
				l.setOwnerLeafs( this );
				if ( l.HasLeafs ) 
				{
					l.Leafs.setReferences( l );
				}
			}
		}

		public Leaf OwnerLeaf
		{
			get { return this._ownerLeaf; }
		}

		public Leaf Index(int value)
		{
			// Returns null instead of throwing for an out-of-range index.
			if ( value >= this.Count || value < 0 ) 
				return null;
			return (Leaf)this.List[value];
		}

		public Leaf Add(Leaf leaf)
		{
			leaf._ownerLeafs = this;
			// Adding through InnerList skips the CollectionBase hooks, while Insert goes through
			// List and runs them.
			this.InnerList.Add(leaf);
			return leaf;
		}

		public Leaf Insert(int index, Leaf leaf)
		{
			this.List.Insert(index, leaf);
			leaf._ownerLeafs = this;
			return leaf;
		}

		public void Remove(Leaf leaf)
		{
			this.List.Remove(leaf);
		}

		internal int index(Leaf leaf)
		{
			return this.List.IndexOf(leaf);
		}

		public void CopyTo(Leaf[] leafs, int index)
		{
			this.List.CopyTo(leafs, index);
		}

		public bool Contains(Leaf leaf)
		{
			return this.List.Contains(leaf);
		}

		public int IndexOf(Leaf leaf)
		{
			return index(leaf);
		}

		internal Leaf nextSibling(Leaf leaf)
		{
			int i = index(leaf);
			// Null when the leaf is not in this collection or is the last one; for example, with 3
			// leaves the one at index 2 has no next sibling.
			if (i == -1 || i >= Count - 1)
				return null;
			return (Leaf)this.List[i + 1];
		}

		internal Leaf prevSibling(Leaf leaf)
		{
			int i = index(leaf);
			// Null when the leaf is missing or is the first one.
			if (i == -1 || i == 0)
				return null;
			return (Leaf)this.List[i - 1];
		}

		/// <summary>
		/// Returns the next leaf of a depth-first walk: the first child, else the next sibling,
		/// else the next sibling of the nearest ancestor that has one.
		/// </summary>
		internal static Leaf GetNextLeafDepthFirst(Leaf ndSearch)
		{
			Leaf ndNext = null;
			Leaf ndNextSibling = null;

			ndNext = ndSearch.FirstLeaf;

			if (ndNext == null)
			{
				// No Child Nodes - check for sibling nodes at this level
				ndNext = ndSearch.NextLeaf;

				if (ndNext == null)
				{
					// No Child or Sibling Nodes - check for parent to have 
					// siblings; do not include Root node.
					ndNext = ndSearch;

					// Climbs owners until one has a next sibling or the top is reached. For
					// example, if a leaf is the last child of A and A is followed by B, the loop
					// moves to A and returns B.
					while ( (ndNext.Owner != null) && ndNextSibling == null )
					{
						ndNext = ndNext.Owner;
						ndNextSibling = ndNext.NextLeaf;
					}

					if ( ndNextSibling != null)
					{
						ndNext = ndNextSibling;
					}
					else 
					{
						// No child, sibling, or parents sibling.  We have reached
						// the end of the tree.
						if (ndNext.Level == 0 && ndNext.NextLeaf == null) 
						{
							ndNext = null;
						}
					}
				}
			}
			return ndNext;
		}
	}

	/// <summary>
	/// Summary description for Items.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	[System.Serializable()]
	public class Items : LeafCollection, IStateManager 
	{
		private bool		_isTrackingViewState;
		/// <summary>
		/// Never changed after construction in this class, so SaveViewState always takes the
		/// full-save branch.
		/// </summary>
		private bool		_saveAll = true;

		public Items()
		{
		}

		public Items(Item ownernode) : base(ownernode)
		{
		}

		public Item OwnerItem
		{
			get	{ return (Item)this.OwnerLeaf; }
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content ), LocalizedDescription("LD_Items_P_this[int")]
		public Item this[int index] 
		{
			get { 
				if ( index >= this.Count || index < 0 ) 
					return null;
				return (Item)this.List[index];
			}
		}
 
		public Item Add(Item item)
		{
			item._ownerLeafs = this;
			this.InnerList.Add(item);

			// An item added after tracking begins must track too, or its later changes are lost.
			if ( this._isTrackingViewState )
				((IStateManager)item).TrackViewState();

			return item;
		}

		public Item Insert(int index, Item item)
		{
			this.List.Insert(index, item);
			item._ownerLeafs = this;

			if ( this._isTrackingViewState )
				((IStateManager)item).TrackViewState();

			return item;
		}

		public Item Add(string text)
		{ 
			return Add(text, (Infragistics.WebUI.Shared.Style)null);
		}

		public Item Add(string text, Infragistics.WebUI.Shared.Style style)
		{
			Item item = new Item(text, style);
			return this.Add(item);
		}

		public Item Add(string text, object tag)
		{
			Item item = new Item(text, null);
			item.Tag = tag;
			return this.Add(item);
		}
 
 
		public Item Insert(int index, string text)
		{
			return Insert(index, text, null);
		}

		public Item Insert(int index, string text, Infragistics.WebUI.Shared.Style style)
		{
			Item item = new Item(text, style);
			return this.Insert(index, item);
		}

		bool IStateManager.IsTrackingViewState 
		{
			get { return this._isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

			// The saved state must be the ArrayList produced by SaveViewState; any other type
			// throws on the cast.
			ArrayList savedItems = (ArrayList)savedState;
			int numItems = savedItems.Count;
			
			// Existing items are dropped and rebuilt, so after loading the collection matches the
			// saved count and order exactly.
			this.Clear();

			for (int i = 0; i < numItems; i++) 
			{

				Item n= null;
				n = new Item();
				if ( this._isTrackingViewState ) 
				{
					((IStateManager)n).TrackViewState();
				}

				// Added before its state is loaded, so the item's owner pointer is already set
				// during its own load.
				this.Add(n);
				((IStateManager)n).LoadViewState(savedItems[i]);
			}
		}

		void IStateManager.TrackViewState()
		{
			this._isTrackingViewState = true;

			foreach (Item item in this.InnerList)
			{
				((IStateManager)item).TrackViewState();
			}
		}
 
		object IStateManager.SaveViewState()
		{
			if (this._saveAll)
			{
				// An empty collection saves null, and LoadViewState then returns early and leaves
				// the current items in place.
				if (this.InnerList.Count == 0)
					return null;
				ArrayList state = new ArrayList(this.Count);

				for (int i = 0; i < this.Count; i++) 
				{
					Item node = (Item)this.List[i];
					// Marks each item and its images dirty so their full state is saved every
					// time, which is what lets LoadViewState rebuild the items from nothing.
					node.SetDirty();
					node.Images.SetDirty();
					state.Add(((IStateManager)node).SaveViewState());
				}

				return state;
			}
			else
			{
				return null;
			}
		}
	}
}
