// Stand-in for Infragistics.Win.UltraWinTree (UltraTree, UltraTreeNode and their collections and events):
// a TreeView of UltraTreeNode (a TreeNode) with the members TimeBiller calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Imitates the Infragistics tree on a WinForms TreeView: each UltraTreeNode is a TreeNode, and
	/// the collection wrappers cast the base nodes back to it. UltraTree re-raises the TreeView's
	/// select, check and collapse events with Infragistics argument types. Node overrides are
	/// applied to the TreeView when the tree's visibility changes or a node expands all.
	/// </summary>
	public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, OptionButton }
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnDisplay, CheckOnExpand }

	public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
	public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
	public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

	public partial class SelectEventArgs : EventArgs
	{
		public SelectEventArgs(SelectedNodesCollection newSelections) { this.NewSelections = newSelections; }
		public SelectedNodesCollection NewSelections { get; }
	}

	public partial class CancelableNodeEventArgs : CancelEventArgs
	{
		public CancelableNodeEventArgs(UltraTreeNode node) { this.TreeNode = node; }
		public UltraTreeNode TreeNode { get; }
	}

	public partial class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		public BeforeCheckEventArgs(UltraTreeNode node) : base(node) { }
	}

	// The per-node settings: image, label editing, check box style.
	public partial class NodeOverride
	{
		private Appearance mAppearance;

		public Appearance NodeAppearance { get { return this.mAppearance ?? (this.mAppearance = new Appearance()); } }
		public DefaultableBoolean LabelEdit { get; set; }
		public NodeStyle NodeStyle { get; set; }
		public ShowExpansionIndicator ShowExpansionIndicator { get; set; }
		public Control EditorControl { get; set; }
	}

	public partial class UltraTreeNode : TreeNode
	{
		private NodeOverride mOverride = new NodeOverride();

		public UltraTreeNode(string key, string text) : base(text) { this.Name = key; }

		public string Key { get { return this.Name; } }
		public NodeOverride Override { get { return this.mOverride; } }
		public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }
		public new UltraTreeNode Parent { get { return base.Parent as UltraTreeNode; } }
		public bool LabelEditResolved { get { return this.mOverride.LabelEdit == DefaultableBoolean.True; } }

		public bool Selected
		{
			get { return this.IsSelected; }
			set { if (value && this.TreeView != null) this.TreeView.SelectedNode = this; }
		}

		/// <summary>
		/// Indeterminate is stored as checked and is never read back, unlike Infragistics, whose
		/// tri-state nodes keep CheckState.Indeterminate.
		/// </summary>
		public CheckState CheckedState
		{
			get { return this.Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { this.Checked = value != CheckState.Unchecked; }
		}

		public new void BeginEdit()
		{
			Control editor = this.mOverride.EditorControl;
			if (editor != null && this.TreeView != null)
			{
				// The node's editor control edits it in place: shown over the label, its text is the node's text on leaving.
				editor.Parent = this.TreeView;
				editor.Location = this.Bounds.Location;
				DateTimePicker picker = editor as DateTimePicker;
				if (picker != null)
					picker.Value = DateTime.Parse(this.Text);
				else
					editor.Text = this.Text;
				editor.Visible = true;
				editor.BringToFront();
				editor.Focus();
				EventHandler done = null;
				done = delegate
				{
					editor.Leave -= done;
					editor.Visible = false;
					this.Text = picker != null ? picker.Value.ToShortDateString() : editor.Text;
				};
				editor.Leave += done;
				return;
			}
			if (this.TreeView != null)
				this.TreeView.LabelEdit = true;
			base.BeginEdit();
		}

		public new void ExpandAll()
		{
			(this.TreeView as UltraTree)?.ApplyNodeSettings(base.Nodes);
			base.ExpandAll();
		}

		// Shows the node as its override says: image index and check box.
		internal void ApplySettings(UltraTree tree)
		{
			object image = this.mOverride.NodeAppearance.Image;
			if (image is int index)
				this.ImageIndex = this.SelectedImageIndex = index;
			// A check box style on any one node turns on check boxes for every node of the
			// TreeView, whereas Infragistics shows them according to each node's style.
			if (this.mOverride.NodeStyle == NodeStyle.CheckBox || this.mOverride.NodeStyle == NodeStyle.CheckBoxTriState)
				tree.CheckBoxes = true;
		}
	}

	public partial class TreeNodesCollection : IEnumerable
	{
		private TreeNodeCollection mNodes;

		internal TreeNodesCollection(TreeNodeCollection nodes) { this.mNodes = nodes; }

		public UltraTreeNode Add(string key, string text)
		{
			UltraTreeNode node = new UltraTreeNode(key, text);
			this.mNodes.Add(node);
			return node;
		}

		public void Insert(int index, UltraTreeNode node) { this.mNodes.Insert(index, node); }
		public void Remove(UltraTreeNode node) { this.mNodes.Remove(node); }
		public void Clear() { this.mNodes.Clear(); }
		public int Count { get { return this.mNodes.Count; } }
		public UltraTreeNode this[int index] { get { return (UltraTreeNode)this.mNodes[index]; } }
		public NodeEnumerator GetEnumerator() { return new NodeEnumerator(this.mNodes); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
	}

	public partial class NodeEnumerator : IEnumerator
	{
		private IEnumerator mInner;

		internal NodeEnumerator(TreeNodeCollection nodes) { this.mInner = nodes.GetEnumerator(); }

		public UltraTreeNode Current { get { return (UltraTreeNode)this.mInner.Current; } }
		object IEnumerator.Current { get { return this.Current; } }
		public bool MoveNext() { return this.mInner.MoveNext(); }
		public void Reset() { this.mInner.Reset(); }
	}

	public partial class SelectedNodesCollection
	{
		private UltraTreeNode mNode;

		internal SelectedNodesCollection(UltraTreeNode node) { this.mNode = node; }

		/// <summary>
		/// This stub holds at most one node, so Count is 0 or 1, unlike the Infragistics
		/// collection, which can hold several selected nodes.
		/// </summary>
		public int Count { get { return this.mNode == null ? 0 : 1; } }

		public UltraTreeNode this[int index]
		{
			get
			{
				if (index != 0 || this.mNode == null)
					throw new ArgumentOutOfRangeException(nameof(index));
				return this.mNode;
			}
		}
	}

	// The tree: a TreeView whose nodes are UltraTreeNode, with Infragistics-style events.
	public partial class UltraTree : TreeView, ISupportInitialize
	{
		public new event AfterNodeSelectEventHandler AfterSelect;
		public new event BeforeCheckEventHandler BeforeCheck;
		public new event BeforeNodeChangedEventHandler BeforeCollapse;

		public void BeginInit() { }
		public void EndInit() { }

		public new TreeNodesCollection Nodes { get { return new TreeNodesCollection(base.Nodes); } }
		public SelectedNodesCollection SelectedNodes { get { return new SelectedNodesCollection(this.SelectedNode as UltraTreeNode); } }

		public UltraTreeNode GetNodeByKey(string key)
		{
			TreeNode[] found = base.Nodes.Find(key, true);
			return found.Length > 0 ? found[0] as UltraTreeNode : null;
		}

		internal void ApplyNodeSettings(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				(n as UltraTreeNode)?.ApplySettings(this);
				this.ApplyNodeSettings(n.Nodes);
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			this.ApplyNodeSettings(base.Nodes);
			base.OnVisibleChanged(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			this.AfterSelect?.Invoke(this, new SelectEventArgs(new SelectedNodesCollection(e.Node as UltraTreeNode)));
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCheck(e);
			BeforeCheckEventArgs args = new BeforeCheckEventArgs(e.Node as UltraTreeNode);
			this.BeforeCheck?.Invoke(this, args);
			e.Cancel = e.Cancel || args.Cancel;
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCollapse(e);
			CancelableNodeEventArgs args = new CancelableNodeEventArgs(e.Node as UltraTreeNode);
			this.BeforeCollapse?.Invoke(this, args);
			e.Cancel = e.Cancel || args.Cancel;
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnBeforeLabelEdit(e);
			if (!(e.Node is UltraTreeNode n && n.LabelEditResolved))
				e.CancelEdit = true;
		}
	}
}
