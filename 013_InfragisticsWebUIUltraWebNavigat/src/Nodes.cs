/*
 * Holds the child nodes of a tree node, or of the top level, as an ordered collection. It adds,
 * inserts, sorts and searches the nodes and saves and restores them through view state. Each added
 * node gets this collection as its owner, and once tracking starts every new node is switched to
 * tracking as well. The search methods walk the tree depth-first from a start node by calling
 * GetNextLeafDepthFirst.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Web.UI;
    using System.Globalization;
    using Infragistics.WebUI.Shared;

	[Serializable, PersistenceMode(PersistenceMode.InnerProperty)]
	public class Nodes : LeafCollection, IStateManager
	{
        private bool _isTrackingViewState;

        /// <summary>
        /// Lets SaveViewState write out the whole list; it starts true.
        /// </summary>
        private bool _saveAll = true;

		public Nodes()
			: base()
		{}

		/// <summary>
		/// Records the node that owns this collection; OwnerNode returns it.
		/// </summary>
		public Nodes(Node ownerLeaf) : base()
		{
			this._ownerLeaf = ownerLeaf;
		}

        public Node OwnerNode
		{
			get
			{
				return (Node)this._ownerLeaf;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_Nodes_P_this[int")]
		public new Node this[int index]
		{
			get
			{
				// Returns null for an index out of range instead of throwing.
				if (index >= this.Count || index < 0)
					return null;
				else
					return (Node)this.List[index];
			}
		}

		public Node Add(Node node)
		{
			// Sets the owner link before adding, so the node already knows its collection when
			// tracking starts.
			node._ownerLeafs = this;
			this.InnerList.Add(node);
            if (this._isTrackingViewState)
            {
                ((IStateManager) node).TrackViewState();
            }
			return node;
		}

		public void AddRange(Nodes nodes)
		{
			foreach (Node node in nodes)
			{
				this.Add(node);
                // Add has already started tracking; SetDirty then forces the node's current values
                // into the next save.
                if (this._isTrackingViewState)
                {
                    ((IStateManager) node).TrackViewState();
                    node.SetDirty();
                }
			}
		}

		public Node Insert(int index, Node node)
		{
			// An index at or past the end appends, so an index larger than Count does not throw.
			if (index >= this.List.Count)
				this.List.Add(node);
			else
				this.List.Insert(index, node);
			node._ownerLeafs = this;
			if (this._isTrackingViewState)
			{
				((IStateManager) node).TrackViewState();
				node.SetDirty();
			}
			return node;
		}

		public Node Add(string text)
		{
			return this.Add(text, (Style)null);
		}

		public Node Add(string text, Style style)
		{
			Node node = new Node(text, style);
			return this.Add(node);
		}
		
		public Node Add(string text, object tag)
		{
			Node node = new Node(text, (Style)null);
			node.Tag = tag;
			return this.Add(node);
		}

		public Node Insert(int index, string text)
		{
			return this.Insert(index, text, null);
		}

		public Node Insert(int index, string text, Style style)
		{
			Node node = new Node(text, style);
			return this.Insert(index, node);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		public Nodes Sort(bool descendants, bool caseSensitive)
		{
			// Stores the case flag in the static field before sorting; the static field is shared
			// by all Nodes instances.
			bCaseSensitive = caseSensitive;
			// Sorts a copy and then refills List from it in the new order.
			ArrayList sortedList = new ArrayList(this.List);
			if (caseSensitive)
                sortedList.Sort (Comparer.Default);
            else
                sortedList.Sort (CaseInsensitiveComparer.Default);

			this.List.Clear();
			foreach (object sortedObj in sortedList)
				this.List.Add(sortedObj);

			// Recursion goes only into nodes whose HasNodes is true, using the same flags.
			if (descendants)
			{
				foreach (Node node in this.List)
				{
					if (node.HasNodes)
						node.Nodes.Sort(descendants, caseSensitive);
				}
			}

			return this;
		}

		internal static bool bCaseSensitive;

		/// <summary>
		/// Compares the Text values of the two leaves, ignoring case when bCaseSensitive is false.
		/// </summary>
		protected int Compare( Leaf leaf, Leaf pivot, bool bCaseSensitive )
		{
            return string.Compare(leaf.Text, pivot.Text, !bCaseSensitive, System.Globalization.CultureInfo.CurrentCulture);
		}

        /// <summary>
        /// A null a matches only a null b. A non-null a with a null b gives a non-zero result from
        /// string.Compare, so it does not match.
        /// </summary>
        private bool compare( string a, string b, bool bCase)
		{
            return a == null ? ( b == null ) : ( (string.Compare(a, b, !bCase, CultureInfo.CurrentCulture) == 0)); 
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        public Node Search(string text, object dataTag, Node startNode, bool caseSensitive)
		{
			Node	foundNode = null;
			if (startNode != null)
				foundNode = (Node)GetNextLeafDepthFirst(startNode);
			else
				foundNode = (Node)Index(0);

			while (foundNode != null)
			{
				// When text is null, matching is done on the tag alone.
				if (text == null)
				{
					if (dataTag.Equals(foundNode.Tag))
					{
						return foundNode;
					}
				}
				else if (compare(foundNode.Text, text, caseSensitive))
				{
					// When text matches and dataTag is null, the node matches whatever its tag.
					if (dataTag == null)
						return foundNode;
					else if (dataTag.Equals(foundNode.Tag))
						return foundNode;
				}

				foundNode = (Node)GetNextLeafDepthFirst(foundNode);
			}

			return foundNode;
		}
        
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
        public Node SearchByTargetURL(string targetUrl, Node StartNode, bool CaseSensitive)
		{
			Node	FoundNode = null;
			if (StartNode != null)
				FoundNode = (Node)GetNextLeafDepthFirst(StartNode);
			else
				FoundNode = this[0];

			while (FoundNode != null)
			{
                if (compare(FoundNode.TargetUrl, targetUrl, CaseSensitive))
				{
					return FoundNode;
				}

				FoundNode = (Node) GetNextLeafDepthFirst(FoundNode);
			}

			return FoundNode;
		}

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                return this._isTrackingViewState;
            }
        }

        /// <summary>
        /// A null state returns early and leaves the current nodes in place. Otherwise the list is
        /// cleared and rebuilt by position: one new Node for each saved entry, added before its
        /// entry is loaded.
        /// </summary>
        void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

			ArrayList viewState = (ArrayList)savedState;
			int nodesCount = viewState.Count;
			this.Clear();
			for (int i = 0; i < nodesCount; i++)
			{
				Node node = null;
                node = new Node();
                object defaultImage = node.Images.DefaultImage;
                object selectedImage = node.Images.SelectedImage;
                if (this._isTrackingViewState)
                {
                    ((IStateManager) node).TrackViewState();
                }
                this.Add(node);
                ((IStateManager) node).LoadViewState(viewState[i]);
			}
		}

        void IStateManager.TrackViewState()
		{
			this._isTrackingViewState = true;
			foreach (Node node in this.InnerList)
				((IStateManager) node).TrackViewState();
		}

        /// <summary>
        /// Each node and its Images are marked dirty, so every value is saved and not only changes.
        /// That gives one entry per node in order, which LoadViewState rebuilds by position. An
        /// empty collection saves null.
        /// </summary>
        object IStateManager.SaveViewState()
		{
			if (this._saveAll)
			{
				if (this.InnerList.Count == 0)
					return null;
            
				ArrayList viewState = new ArrayList(this.Count);
				for (int i = 0; i < this.Count; i++)
				{
					Node node = (Node) this.List[i];
					node.SetDirty();
					node.Images.SetDirty();
					viewState.Add(((IStateManager) node).SaveViewState());
				}

				if (viewState.Count > 0)
					return viewState;
			}
			return null;
		
		}
	}
}
