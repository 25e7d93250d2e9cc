// Stand-in for the vendor's UltraWinTree control (UltraTree, UltraTreeNode and their collections,
// overrides and events), built on a System.Windows.Forms.TreeView: nodes with keys and tags,
// multi-selection, active node, lazy expand, node images, label edit and drag start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default, Standard, CheckBox, OptionButton }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum SelectionBehavior { UseOverride, ExtendedAcrossCollections, ExtendedAutoDragAcrossCollections, CommonPath, None }
    public enum NodeDoubleClickAction { Default, None, ToggleExpansion }
    public enum ExpandAllType { Always, OnlyNodesWithChildren }

    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }

    public class ValidateLabelEditEventArgs : EventArgs
    {
        public ValidateLabelEditEventArgs(UltraTreeNode node, string text) { Node = node; LabelEditText = text; }
        public UltraTreeNode Node { get; private set; }
        public string LabelEditText { get; set; }
        public bool StayInEditMode { get; set; }
    }

    /// <summary>Per-tree or per-node settings; node values win over the tree's.</summary>
    public class Override
    {
        private readonly Appearance _nodeAppearance = new Appearance();
        private readonly Appearance _expandedNodeAppearance = new Appearance();

        public Override()
        {
            _nodeAppearance.Changed += delegate { OnChanged(); };
            _expandedNodeAppearance.Changed += delegate { OnChanged(); };
        }

        internal event EventHandler Changed;

        public Appearance NodeAppearance { get { return _nodeAppearance; } }
        public Appearance ExpandedNodeAppearance { get { return _expandedNodeAppearance; } }
        /// <summary>
        /// NodeStyle and NodeDoubleClickAction are only stored in this stub, so no check boxes or
        /// option buttons are drawn and a double click does whatever the inner TreeView does by
        /// default, whereas the library draws the chosen node style and follows the chosen
        /// double-click action.
        /// </summary>
        public NodeStyle NodeStyle { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }
        public SelectType SelectionType { get; set; }

        private DefaultableBoolean _labelEdit;
        public DefaultableBoolean LabelEdit { get { return _labelEdit; } set { _labelEdit = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>A node: a SubObjectBase (Tag) that owns a WinForms TreeNode.</summary>
    public class UltraTreeNode : SubObjectBase
    {
        internal readonly TreeNode Inner;
        private Override _override;
        private TreeNodesCollection _nodes;
        private string _key;

        public UltraTreeNode() : this(null, null) { }

        public UltraTreeNode(string key, string text)
        {
            Inner = new TreeNode(text ?? string.Empty);
            Inner.Tag = this;
            Key = key;
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; Inner.Name = value ?? string.Empty; }
        }

        public string Text
        {
            get { return Inner.Text; }
            set { Inner.Text = value; }
        }

        public TreeNodesCollection Nodes
        {
            get { return _nodes ?? (_nodes = new TreeNodesCollection(Inner.Nodes, this)); }
        }

        public UltraTreeNode Parent { get { return Inner.Parent == null ? null : (UltraTreeNode)Inner.Parent.Tag; } }

        public UltraTree Control
        {
            get
            {
                InnerTreeView tv = Inner.TreeView as InnerTreeView;
                return tv == null ? null : tv.Owner;
            }
        }

        public int Level { get { return Inner.Level; } }

        public string FullPath { get { return Inner.TreeView == null ? Text : Inner.FullPath; } }

        public bool Expanded
        {
            get { return Inner.IsExpanded; }
            set { if (value) Inner.Expand(); else Inner.Collapse(); }
        }

        public bool Selected
        {
            get { UltraTree tree = Control; return tree != null && tree.SelectedNodes.Contains(this); }
            set { UltraTree tree = Control; if (tree != null) tree.SetSelected(this, value); }
        }

        public Override Override
        {
            get
            {
                if (_override == null)
                {
                    _override = new Override();
                    _override.Changed += delegate { UpdateImage(); };
                }
                return _override;
            }
        }

        public void Remove()
        {
            UltraTree tree = Control;
            Inner.Remove();
            if (tree != null) tree.Forget(this);
        }

        public void CollapseAll() { Inner.Collapse(false); }

        public void BeginEdit()
        {
            UltraTree tree = Control;
            if (tree == null) return;
            tree.Inner.LabelEdit = true;
            Inner.BeginEdit();
        }

        public override string ToString() { return Text; }

        /// <summary>Shows the node's own appearance image (the expanded one while expanded).</summary>
        internal void UpdateImage()
        {
            UltraTree tree = Control;
            // Only a node's own Override is read here, and from its appearances only Image, so an
            // image or colour set on the tree's Override never reaches the nodes in this stub,
            // whereas in the library tree-level settings apply to every node that does not
            // override them.
            if (tree == null || _override == null) return;
            object image = Inner.IsExpanded && _override.ExpandedNodeAppearance.Image != null
                ? _override.ExpandedNodeAppearance.Image : _override.NodeAppearance.Image;
            string key = tree.ImageKeyOf(image);
            if (key == null) return;
            Inner.ImageKey = key;
            Inner.SelectedImageKey = key;
        }

        internal void Attached()
        {
            UpdateImage();
            foreach (TreeNode child in Inner.Nodes) ((UltraTreeNode)child.Tag).Attached();
        }
    }

    /// <summary>The child nodes of a tree or a node, looked up by index or key.</summary>
    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection _inner;
        private readonly UltraTreeNode _parentNode;
        private readonly UltraTree _tree;

        internal TreeNodesCollection(TreeNodeCollection inner, UltraTreeNode parentNode) { _inner = inner; _parentNode = parentNode; }
        internal TreeNodesCollection(TreeNodeCollection inner, UltraTree tree) { _inner = inner; _tree = tree; }

        public int Count { get { return _inner.Count; } }

        public UltraTreeNode this[int index] { get { return (UltraTreeNode)_inner[index].Tag; } }

        public UltraTreeNode this[string key]
        {
            get { int i = IndexOf(key); return i < 0 ? null : this[i]; }
        }

        public UltraTreeNode Add() { return Add(null, string.Empty); }

        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }

        public UltraTreeNode Add(UltraTreeNode node)
        {
            _inner.Add(node.Inner);
            node.Attached();
            return node;
        }

        public void Clear()
        {
            UltraTree tree = Tree;
            List<UltraTreeNode> removed = new List<UltraTreeNode>(this);
            _inner.Clear();
            if (tree != null) foreach (UltraTreeNode node in removed) tree.Forget(node);
        }

        public int IndexOf(string key)
        {
            for (int i = 0; i < _inner.Count; i++)
                if (string.Equals(this[i].Key, key, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public int IndexOf(UltraTreeNode node) { return _inner.IndexOf(node.Inner); }

        private UltraTree Tree { get { return _tree ?? (_parentNode == null ? null : _parentNode.Control); } }

        public IEnumerator<UltraTreeNode> GetEnumerator()
        {
            foreach (TreeNode node in _inner) yield return (UltraTreeNode)node.Tag;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The selected nodes of a tree, in the order they were selected.</summary>
    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly List<UltraTreeNode> _list = new List<UltraTreeNode>();
        private readonly UltraTree _tree;

        internal SelectedNodesCollection(UltraTree tree) { _tree = tree; }

        internal List<UltraTreeNode> List { get { return _list; } }

        public int Count { get { return _list.Count; } }

        public UltraTreeNode this[int index] { get { return _list[index]; } }

        public bool Contains(UltraTreeNode node) { return _list.Contains(node); }

        public void Clear() { _tree.ChangeSelection(new List<UltraTreeNode>()); }

        public void Add(UltraTreeNode node) { AddRange(new UltraTreeNode[] { node }, false); }

        public void AddRange(IEnumerable<UltraTreeNode> nodes, bool clearExisting)
        {
            List<UltraTreeNode> next = clearExisting ? new List<UltraTreeNode>() : new List<UltraTreeNode>(_list);
            foreach (UltraTreeNode node in nodes) if (!next.Contains(node)) next.Add(node);
            _tree.ChangeSelection(next);
        }

        public IEnumerator<UltraTreeNode> GetEnumerator() { return _list.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    internal class InnerTreeView : TreeView
    {
        internal readonly UltraTree Owner;
        internal InnerTreeView(UltraTree owner) { Owner = owner; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The selection is worked out first; the TreeView then moves its own focus mark, which
            // is synchronised afterwards (so a click on a new node does not start a label edit).
            Owner.InnerMouseDown(e);
            base.OnMouseDown(e);
            Owner.InnerMouseDownDone(e);
        }
    }

    /// <summary>The tree control. The inner TreeView fills it, so points and mouse events match.</summary>
    [DefaultEvent("AfterSelect")]
    public class UltraTree : Control, ISupportInitialize
    {
        internal readonly InnerTreeView Inner;
        private readonly ImageList _nodeImages = new ImageList();
        private readonly ConditionalWeakTable<Image, string> _imageKeys = new ConditionalWeakTable<Image, string>();
        private readonly Dictionary<string, string> _imageKeysByContent = new Dictionary<string, string>();
        private readonly TreeNodesCollection _nodes;
        private readonly SelectedNodesCollection _selected;
        private Override _override;
        private UltraTreeNode _activeNode;
        private ImageList _imageList;
        private UIElementBorderStyle _borderStyle;
        private bool _syncing, _inMouseDown;
        private Point _mouseDownAt;
        private bool _dragStarted;

        public event BeforeNodeChangedEventHandler BeforeExpand;
        public event AfterNodeSelectEventHandler AfterSelect;
        public event BeforeNodeChangedEventHandler BeforeLabelEdit;
        public event AfterNodeChangedEventHandler AfterLabelEdit;
        public event ValidateLabelEditEventHandler ValidateLabelEdit;
        public event EventHandler SelectionDragStart;

        public UltraTree()
        {
            Inner = new InnerTreeView(this);
            Inner.Dock = DockStyle.Fill;
            Inner.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Inner.HideSelection = false;
            _nodeImages.ColorDepth = ColorDepth.Depth32Bit;
            _nodeImages.ImageSize = new Size(16, 16);
            Inner.ImageList = _nodeImages;
            _nodes = new TreeNodesCollection(Inner.Nodes, this);
            _selected = new SelectedNodesCollection(this);
            Controls.Add(Inner);

            Inner.BeforeExpand += delegate(object s, TreeViewCancelEventArgs e) { e.Cancel = RaiseCancelable(BeforeExpand, e.Node); };
            Inner.AfterExpand += delegate(object s, TreeViewEventArgs e) { NodeOf(e.Node).UpdateImage(); };
            Inner.AfterCollapse += delegate(object s, TreeViewEventArgs e) { NodeOf(e.Node).UpdateImage(); };
            Inner.AfterSelect += InnerAfterSelect;
            Inner.BeforeLabelEdit += delegate(object s, NodeLabelEditEventArgs e) { e.CancelEdit = RaiseCancelable(BeforeLabelEdit, e.Node); };
            Inner.AfterLabelEdit += InnerAfterLabelEdit;

            Inner.MouseMove += delegate(object s, MouseEventArgs e) { InnerMouseMove(e); OnMouseMove(e); };
            Inner.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
            Inner.MouseClick += delegate(object s, MouseEventArgs e) { OnMouseClick(e); };
            Inner.MouseDoubleClick += delegate(object s, MouseEventArgs e) { OnMouseDoubleClick(e); };
            Inner.Click += delegate { OnClick(EventArgs.Empty); };
            Inner.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
            Inner.KeyDown += delegate(object s, KeyEventArgs e) { InnerKeyDown(e); if (!e.Handled) OnKeyDown(e); };
            Inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            Inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            Inner.DragEnter += delegate(object s, DragEventArgs e) { OnDragEnter(e); };
            Inner.DragOver += delegate(object s, DragEventArgs e) { OnDragOver(e); };
            Inner.DragDrop += delegate(object s, DragEventArgs e) { OnDragDrop(e); };
            Inner.DragLeave += delegate { OnDragLeave(EventArgs.Empty); };
            Inner.GiveFeedback += delegate(object s, GiveFeedbackEventArgs e) { OnGiveFeedback(e); };
            Inner.QueryContinueDrag += delegate(object s, QueryContinueDragEventArgs e) { OnQueryContinueDrag(e); };
        }

        public TreeNodesCollection Nodes { get { return _nodes; } }

        public SelectedNodesCollection SelectedNodes { get { return _selected; } }

        public UltraTreeNode ActiveNode
        {
            get { return _activeNode; }
            set
            {
                if (_activeNode == value) return;
                _activeNode = value;
                SyncInnerSelection();
            }
        }

        public Override Override
        {
            get
            {
                if (_override == null) Override = new Override();
                return _override;
            }
            set
            {
                _override = value;
                if (value != null) value.Changed += delegate { Inner.LabelEdit = LabelEditAllowed; };
                Inner.LabelEdit = LabelEditAllowed;
            }
        }

        public ImageList ImageList
        {
            get { return _imageList; }
            set
            {
                _imageList = value;
                if (value != null) _nodeImages.ImageSize = value.ImageSize;
            }
        }

        /// <summary>
        /// SelectionBehavior, IncludeCollapsedDescendantsOnRangeSelection, ImageTransparentColor
        /// and AutoDragExpandDelay are only stored in this stub, so a Shift range always takes just
        /// the visible nodes and dragging over a collapsed node never expands it, whereas the
        /// library's tree acts on these settings.
        /// </summary>
        public SelectionBehavior SelectionBehavior { get; set; }

        public DefaultableBoolean IncludeCollapsedDescendantsOnRangeSelection { get; set; }

        public bool FullRowSelect { get { return Inner.FullRowSelect; } set { Inner.FullRowSelect = value; } }

        public bool HideSelection { get { return Inner.HideSelection; } set { Inner.HideSelection = value; } }

        public int Indent { get { return Inner.Indent; } set { Inner.Indent = value; } }

        public Color NodeConnectorColor { get { return Inner.LineColor; } set { Inner.LineColor = value; } }

        public Color ImageTransparentColor { get; set; }

        public int AutoDragExpandDelay { get; set; }

        public UIElementBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                // In this stub every border style other than None becomes a single-line border,
                // whereas the library draws each style as named.
                Inner.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; Inner.AllowDrop = value; }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return base.ContextMenuStrip; }
            set { base.ContextMenuStrip = value; Inner.ContextMenuStrip = value; }
        }

        public UltraTreeNode GetNodeFromPoint(Point point)
        {
            TreeNode node = Inner.GetNodeAt(point);
            return node == null ? null : NodeOf(node);
        }

        /// <summary>Searches the whole tree for a node key.</summary>
        public UltraTreeNode GetNodeByKey(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            TreeNode[] found = Inner.Nodes.Find(key, true);
            return found.Length == 0 ? null : NodeOf(found[0]);
        }

        public void ExpandAll() { Inner.ExpandAll(); }

        /// <summary>
        /// The type argument is ignored in this stub and both overloads run TreeView.ExpandAll,
        /// whereas the library uses the type to decide which nodes to expand.
        /// </summary>
        public void ExpandAll(ExpandAllType type) { Inner.ExpandAll(); }

        public void CollapseAll() { Inner.CollapseAll(); }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, so each setting takes effect as soon as
        /// it is made, whereas the library's control defers its work until EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Inner.Focus();
        }

        private static UltraTreeNode NodeOf(TreeNode node) { return (UltraTreeNode)node.Tag; }

        private bool MultiSelect
        {
            get
            {
                SelectType type = _override == null ? SelectType.Default : _override.SelectionType;
                return type == SelectType.Extended || type == SelectType.ExtendedAutoDrag;
            }
        }

        private bool LabelEditAllowed { get { return _override != null && _override.LabelEdit == DefaultableBoolean.True; } }

        private bool RaiseCancelable(BeforeNodeChangedEventHandler handler, TreeNode node)
        {
            if (handler == null) return false;
            CancelableNodeEventArgs args = new CancelableNodeEventArgs(NodeOf(node));
            handler(this, args);
            return args.Cancel;
        }

        private void Raise(AfterNodeChangedEventHandler handler, TreeNode node)
        {
            if (handler != null) handler(this, new NodeEventArgs(NodeOf(node)));
        }

        /// <summary>Returns the key of an image in the inner image list, adding it on first use.</summary>
        internal string ImageKeyOf(object image)
        {
            Image img = Appearance.ResolveImage(image, _imageList);
            if (img == null) return null;
            string key;
            if (_imageKeys.TryGetValue(img, out key)) return key;
            // Image lists hand out a new copy on each read, so equal pictures share one entry.
            string content = ContentKey(img);
            if (!_imageKeysByContent.TryGetValue(content, out key))
            {
                key = "img" + _imageKeysByContent.Count;
                _nodeImages.Images.Add(key, img);
                _imageKeysByContent[content] = key;
            }
            _imageKeys.Add(img, key);
            return key;
        }

        private static string ContentKey(Image img)
        {
            using (Bitmap bmp = new Bitmap(img))
            {
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] bytes = new byte[Math.Abs(data.Stride) * bmp.Height];
                Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                bmp.UnlockBits(data);
                ulong hash = 14695981039346656037UL;
                foreach (byte b in bytes) hash = (hash ^ b) * 1099511628211UL;
                return bmp.Width + "x" + bmp.Height + ":" + hash;
            }
        }

        internal void SetSelected(UltraTreeNode node, bool selected)
        {
            List<UltraTreeNode> next = MultiSelect ? new List<UltraTreeNode>(_selected.List) : new List<UltraTreeNode>();
            next.Remove(node);
            if (selected) next.Add(node);
            ChangeSelection(next);
        }

        /// <summary>Replaces the selection, paints it and raises AfterSelect when it changed.</summary>
        internal void ChangeSelection(List<UltraTreeNode> next)
        {
            List<UltraTreeNode> list = _selected.List;
            bool same = list.Count == next.Count;
            for (int i = 0; same && i < list.Count; i++) same = list[i] == next[i];
            if (same) return;
            foreach (UltraTreeNode node in list)
                if (!next.Contains(node)) { node.Inner.BackColor = Color.Empty; node.Inner.ForeColor = Color.Empty; }
            list.Clear();
            list.AddRange(next);
            foreach (UltraTreeNode node in list)
            {
                node.Inner.BackColor = SystemColors.Highlight;
                node.Inner.ForeColor = SystemColors.HighlightText;
            }
            SyncInnerSelection();
            if (AfterSelect != null) AfterSelect(this, new SelectEventArgs(_selected));
        }

        private void SyncInnerSelection()
        {
            if (_inMouseDown) return;
            _syncing = true;
            try
            {
                Inner.SelectedNode = _activeNode != null && _activeNode.Control == this ? _activeNode.Inner : null;
            }
            finally { _syncing = false; }
        }

        /// <summary>Drops a removed node and its descendants from the selection and the active node.</summary>
        internal void Forget(UltraTreeNode removed)
        {
            List<UltraTreeNode> next = _selected.List.FindAll(n => !IsSelfOrDescendant(n, removed));
            if (_activeNode != null && IsSelfOrDescendant(_activeNode, removed)) _activeNode = null;
            if (next.Count != _selected.Count) ChangeSelection(next);
            SyncInnerSelection();
        }

        private static bool IsSelfOrDescendant(UltraTreeNode node, UltraTreeNode ancestor)
        {
            for (TreeNode n = node.Inner; n != null; n = n.Parent) if (n == ancestor.Inner) return true;
            return false;
        }

        /// <summary>A click: Ctrl toggles, Shift selects the visible range from the active node.</summary>
        private void Click(UltraTreeNode node, Keys modifiers)
        {
            UltraTreeNode anchor = _activeNode;
            _activeNode = node;
            List<UltraTreeNode> next;
            if (MultiSelect && (modifiers & Keys.Control) != 0)
            {
                next = new List<UltraTreeNode>(_selected.List);
                if (!next.Remove(node)) next.Add(node);
            }
            else if (MultiSelect && (modifiers & Keys.Shift) != 0 && anchor != null && anchor.Control == this)
            {
                next = VisibleRange(anchor, node);
            }
            else
            {
                next = new List<UltraTreeNode> { node };
            }
            ChangeSelection(next);
            SyncInnerSelection();
        }

        private List<UltraTreeNode> VisibleRange(UltraTreeNode from, UltraTreeNode to)
        {
            List<UltraTreeNode> range = new List<UltraTreeNode>();
            bool inside = false;
            for (TreeNode n = Inner.Nodes.Count > 0 ? Inner.Nodes[0] : null; n != null; n = n.NextVisibleNode)
            {
                bool edge = n == from.Inner || n == to.Inner;
                if (edge || inside) range.Add(NodeOf(n));
                if (edge && (inside || from == to)) break;
                if (edge) inside = true;
            }
            return range;
        }

        internal void InnerMouseDown(MouseEventArgs e)
        {
            _mouseDownAt = e.Location;
            _dragStarted = false;
            _inMouseDown = true;
            TreeViewHitTestInfo hit = Inner.HitTest(e.Location);
            if (hit.Node != null && hit.Location != TreeViewHitTestLocations.PlusMinus && e.Button == MouseButtons.Left)
            {
                UltraTreeNode node = NodeOf(hit.Node);
                if (!(node.Selected && ModifierKeys == Keys.None && _activeNode == node)) Click(node, ModifierKeys);
            }
            OnMouseDown(e);
        }

        internal void InnerMouseDownDone(MouseEventArgs e)
        {
            _inMouseDown = false;
            SyncInnerSelection();
        }

        private void InnerMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || _dragStarted || _activeNode == null || !_activeNode.Selected) return;
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _mouseDownAt.X) > drag.Width / 2 || Math.Abs(e.Y - _mouseDownAt.Y) > drag.Height / 2)
            {
                _dragStarted = true;
                if (SelectionDragStart != null) SelectionDragStart(this, EventArgs.Empty);
            }
        }

        private void InnerAfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only the user's moves count; the TreeView also moves its mark when a node is removed.
            if (_syncing || e.Node == null || e.Action == TreeViewAction.Unknown) return;
            UltraTreeNode node = NodeOf(e.Node);
            if (node != _activeNode || !node.Selected) Click(node, e.Action == TreeViewAction.ByKeyboard ? ModifierKeys & Keys.Shift : ModifierKeys);
        }

        private void InnerKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 && _activeNode != null && LabelEditAllowed)
            {
                _activeNode.BeginEdit();
                e.Handled = true;
            }
        }

        /// <summary>Validates the new label; the handlers may change it or keep the editor open.</summary>
        private void InnerAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            UltraTreeNode node = NodeOf(e.Node);
            e.CancelEdit = true;
            if (e.Label != null)
            {
                ValidateLabelEditEventArgs args = new ValidateLabelEditEventArgs(node, e.Label);
                if (ValidateLabelEdit != null) ValidateLabelEdit(this, args);
                if (args.StayInEditMode)
                {
                    BeginInvoke((MethodInvoker)delegate { node.Inner.BeginEdit(); });
                    return;
                }
                node.Text = args.LabelEditText;
            }
            Raise(AfterLabelEdit, e.Node);
            Inner.LabelEdit = LabelEditAllowed;
        }
    }
}
