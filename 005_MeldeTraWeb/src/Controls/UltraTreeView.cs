/*
 * Builds an in-memory tree of keyed, text-labelled nodes. Each node owns a child collection that
 * knows its owner, so nodes created through that collection's Add record the owner as Parent.
 * UltraTree is the root node and has no parent. Assigning a node's Tag also serializes it with
 * JsonExSerializer and exposes the result as TagString.
 */
using System.Collections.Generic;
using JsonExSerializer;

namespace MeldeTra.Web.Controls
{
    public class Override
    {
        public Appearance NodeAppearance = new Appearance();
        public Appearance ExpandedNodeAppearance = new Appearance();
    }

    public class Appearance
    {               
        public string Image;
    }

    public class UltraTreeNode
    {
        /// <summary>
        /// Creates an empty child collection bound to this node, so children added through
        /// Nodes.Add get this node as Parent.
        /// </summary>
        public UltraTreeNode(UltraTreeNode parent)
        {
            _parent = parent;
            _nodes = new TreeNodesCollection(this);
        }

        private Override _override = new Override();

        public object Tag
        {
            get { return _tag; }
            set
            {
                // The serializer is picked by the value's runtime type, so assigning null throws
                // before anything is stored; TagString changes only through this setter.
                _tag = value; _tagString = Serializer.GetSerializer(_tag.GetType()).Serialize(_tag);
            }
        }

        private object _tag;

        public string TagString { get { return _tagString; } }


        private string _tagString;

        public TreeNodesCollection Nodes {get{return _nodes;} set{_nodes = value;}}

        private TreeNodesCollection _nodes;

        public UltraTreeNode Parent { get { return _parent; } set { _parent = value; } }

        private UltraTreeNode _parent;

        public bool Selected{get{return _selected;}set{_selected = value;}}

        private bool _selected;

        public string Key { get { return _key; } set { _key = value; } }

        private string _key;        
        public string Text { get { return _text; } set { _text = value; } }

        private string _text;
        public Override Override { get { return _override; } set { _override = value; } }        

        public void CollapseAll()
        { 
        }

        public bool Expanded { get { return _expanded; } set { _expanded = value; } }

        private bool _expanded;

        public void Remove()
        {
            // Removes through the parent's field rather than its Nodes property; on a root, whose
            // Parent is null, this throws.
            Parent._nodes.Remove(this);
        }

    }

    public class TreeNodesCollection : List<UltraTreeNode>
    {
        /// <summary>
        /// The new node's Parent is the collection's owner; keys are not checked for duplicates.
        /// </summary>
        public UltraTreeNode Add(string key, string text)
        {
            UltraTreeNode node = new UltraTreeNode(_parent);
            node.Key = key;
            node.Text = text;
            base.Add(node);
            return node;            
        }

        public UltraTreeNode Add()
        {
            UltraTreeNode node = new UltraTreeNode(_parent);
            
            base.Add(node);
            return node;
        }

        public TreeNodesCollection(UltraTreeNode parent)
        {
            _parent = parent;
        }

        private UltraTreeNode _parent;

        public UltraTreeNode Parent { get { return _parent; } set { _parent = value; } }
    }

    public class SelectedNodesCollection : TreeNodesCollection
    {
        public SelectedNodesCollection(UltraTreeNode parent) : base(parent) { }
    }

    public class UltraTree : UltraTreeNode
    {
        /// <summary>
        /// Passes null as parent, so the root's own Parent stays null while its children get this
        /// tree as Parent.
        /// </summary>
        public UltraTree() : base(null) { }
    }
}
