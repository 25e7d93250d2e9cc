/*
 * Keeps an ordered, view-state-managed list of NodeBinding objects and picks the binding for a
 * data item given its data member and tree depth. Add records a default binding, one with no
 * DataMember and Depth -1. GetBindingFromContext falls back to that default when no other rule
 * matches, and rescans for it if its key has changed since it was added. The
 * StateManagedCollection overrides rebuild entries as NodeBinding and mark them dirty when the
 * whole collection must be saved.
 */
namespace Infragistics.WebUI.UltraWebNavigator
{
    using System;
    using System.Collections;
    using System.Web.UI;

    public sealed class NodeBindingCollection : StateManagedCollection
    {
        /// <summary>
        /// Cached default binding, set by Add and refreshed by GetDefaultBinding.
        /// </summary>
        private NodeBinding _defaultBinding;
        private static readonly Type[] knownTypes = new Type[] { typeof(NodeBinding) };
        private UltraWebTree _owner;

        internal NodeBindingCollection(UltraWebTree owner)
        {
            this._owner = owner;
        }

        public NodeBindingCollection()
        {
        }

        /// <summary>
        /// The default check uses the values at the moment of adding; later changes are caught by
        /// the rescan in GetBindingFromContext.
        /// </summary>
        public int Add(NodeBinding binding)
        {
            if ((binding.DataMember.Length == 0) && (binding.Depth == -1))
            {
                this._defaultBinding = binding;
            }
            return ((IList) this).Add(binding);
        }

        public bool Contains(NodeBinding binding)
        {
            return ((IList) this).Contains(binding);
        }

        public void CopyTo(NodeBinding[] bindingArray, int index)
        {
            base.CopyTo(bindingArray, index);
        }

        /// <summary>
        /// Every index yields a NodeBinding, because knownTypes holds only that one type.
        /// </summary>
        protected override object  CreateKnownType(int index)
        {
            return new NodeBinding();
        }

		/// <summary>
		/// Priority, from highest: equal depth and equal data member (case-insensitive) returns at
		/// once; then a Depth -1 binding with an equal member (count 2); then the first binding at
		/// the same depth with an empty member (count 1). Example: A("",2) and B("Books",-1), asked
		/// for ("Books",2). A sets count 1, then B replaces it with count 2, so B is returned.
		/// </summary>
		internal NodeBinding GetBindingFromContext(string dataMember, int depth)
        {
            NodeBinding    binding1 = null;
            int count = 0;
            // Turns an empty request into null. Binding DataMember never returns null, so an empty
            // request never matches exactly and can only use the depth fallback.
            if ((dataMember != null) && (dataMember.Length == 0))
            {
                dataMember = null;
            }
            foreach (NodeBinding binding2 in this)
            {
                if (binding2.Depth == depth)
                {
                    if (string.Equals(binding2.DataMember, dataMember, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return binding2;
                    }
                    if ((count < 1) && (binding2.DataMember.Length == 0))
                    {
                        binding1 = binding2;
                        count = 1;
                    }
                    continue;
                }
                if (((string.Equals(binding2.DataMember, dataMember, StringComparison.CurrentCultureIgnoreCase) && (count < 2)) && (binding2.Depth == -1)))
                {
                    binding1 = binding2;
                    count = 2;
                }
            }
            if ((binding1 == null) && (this._defaultBinding != null))
            {
                // The cached default may have changed its DataMember or Depth since Add; in that
                // case it is rescanned, and the result can then be null.
                if ((this._defaultBinding.Depth != -1) || (this._defaultBinding.DataMember.Length != 0))
                {
                    this.GetDefaultBinding();
                }
                return this._defaultBinding;
            }
            return binding1;
        }

        /// <summary>
        /// Keeps the first binding in list order with Depth -1 and an empty DataMember, or null if
        /// there is none.
        /// </summary>
        private void GetDefaultBinding()
        {
            this._defaultBinding = null;
            foreach (NodeBinding binding1 in this)
            {
                if ((binding1.Depth == -1) && (binding1.DataMember.Length == 0))
                {
                    this._defaultBinding = binding1;
                    return;
                }
            }
        }

        protected override Type []  GetKnownTypes()
        {
            return knownTypes;
        }

        public int IndexOf(NodeBinding binding)
        {
            return ((IList) this).IndexOf(binding);
        }

        public void Insert(int index, NodeBinding binding)
        {
            ((IList) this).Insert(index, binding);
        }

        public void Remove(NodeBinding binding)
        {
            ((IList) this).Remove(binding);
        }

        public void RemoveAt(int index)
        {
            ((IList) this).RemoveAt(index);
        }

        /// <summary>
        /// Called for each item when the whole collection must be saved; it marks every stored
        /// value of the binding dirty.
        /// </summary>
        protected override void SetDirtyObject(object o)
        {
            if (o is NodeBinding)
            {
                ((NodeBinding) o).SetDirty();
            }
        }

        public NodeBinding this[int i]
        {
            get
            {
                return (NodeBinding) ((IList) this)[i];
            }
            set
            {
                ((IList) this)[i] = value;
            }
        }
    }
}
