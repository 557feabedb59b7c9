// Stand-in for Aga.Controls TreeViewAdv (not served): the model side, Node and TreeModel. Changes to a
// node or to a node's children are passed to the model, which the tree view listens to.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public class Node
    {
        private string text;
        private CheckState checkState;
        private TreeModel model;

        public Node() : this(string.Empty) { }

        public Node(string text)
        {
            this.text = text;
            Nodes = new NodeCollection(this);
        }

        public Collection<Node> Nodes { get; private set; }

        public Node Parent { get; internal set; }

        public int Index { get { return Parent == null ? -1 : Parent.Nodes.IndexOf(this); } }

        public object Tag { get; set; }

        public virtual string Text { get { return text; } set { text = value; NotifyChanged(); } }

        public virtual CheckState CheckState { get { return checkState; } set { checkState = value; NotifyChanged(); } }

        public bool IsChecked { get { return CheckState != CheckState.Unchecked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }

        internal TreeModel Model { get { return Parent == null ? model : Parent.Model; } set { model = value; } }

        private void NotifyChanged() { Model?.OnNodeChanged(this); }

        public override string ToString() { return Text; }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner) { this.owner = owner; }

            protected override void InsertItem(int index, Node item)
            {
                item.Parent?.Nodes.Remove(item);
                item.Parent = owner;
                base.InsertItem(index, item);
                owner.Model?.OnNodeInserted(owner, index, item);
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
                owner.Model?.OnNodeRemoved(owner, index);
            }

            protected override void SetItem(int index, Node item)
            {
                RemoveItem(index);
                InsertItem(index, item);
            }

            protected override void ClearItems()
            {
                foreach (var node in this) node.Parent = null;
                base.ClearItems();
                owner.Model?.OnStructureChanged(owner);
            }
        }
    }

    public class TreeModel
    {
        public TreeModel()
        {
            Root = new Node { Model = this };
        }

        public Node Root { get; private set; }

        public Collection<Node> Nodes { get { return Root.Nodes; } }

        internal event Action<Node, int, Node> NodeInserted;
        internal event Action<Node, int> NodeRemoved;
        internal event Action<Node> NodeChanged;
        internal event Action<Node> StructureChanged;

        internal void OnNodeInserted(Node parent, int index, Node node) { NodeInserted?.Invoke(parent, index, node); }

        internal void OnNodeRemoved(Node parent, int index) { NodeRemoved?.Invoke(parent, index); }

        internal void OnNodeChanged(Node node) { NodeChanged?.Invoke(node); }

        internal void OnStructureChanged(Node parent) { StructureChanged?.Invoke(parent); }
    }
}
