/*
 * Popup tree for a code-list control. SestavForm reads the control's tree parameters, turns each
 * row of the data view into a node tagged with its DataRow, and links the nodes by id and parent
 * id. SetKey searches the tree depth-first for the KeyField value. A double-click or Enter on a
 * node passes its key to Vyber unless the row forbids selection.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací okno číselníku se stromem (AddTreeViewButton): uzly podle Column_id a Column_parent_id,
	/// text Column_text. Vybrat lze jen uzly, které to dovolují (Column_isSelectAllowed).
	/// </summary>
	public class BasePopupFormTreeView : BasePopupForm
	{
		private TreeView tree;

		public BasePopupFormTreeView()
		{
		}

		public override void SestavForm()
		{
			base.SestavForm();
			tree = new TreeView();
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.NodeMouseDoubleClick += delegate(object s, TreeNodeMouseClickEventArgs e) { vyber(e.Node); };
			tree.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.Handled = true;
					vyber(tree.SelectedNode);
				}
			};
			Controls.Add(tree);

			AvCiselnik ciselnik = ObjektCiselnik;
			AvCiselnik.AddTreeViewButtonParams p = ciselnik == null ? null : ciselnik.treeviewParams;
			if (p == null || ciselnik.CurrentDataView == null)
			{
				return;
			}
			Text = p.NadpisNadForm;
			// Without UseRowFilter the whole underlying table is shown, ignoring the view's
			// current filter.
			DataView data = p.UseRowFilter ? ciselnik.CurrentDataView : new DataView(ciselnik.CurrentDataView.Table);
			Hashtable uzly = new Hashtable();
			// Two passes are needed because a child row may come before its parent: every node
			// exists before any node is attached.
			foreach (DataRowView drv in data)
			{
				TreeNode uzel = new TreeNode(Convert.ToString(drv[p.Column_text]));
				uzel.Tag = drv.Row;
				uzly[Convert.ToString(drv[p.Column_id])] = uzel;
			}
			foreach (DataRowView drv in data)
			{
				TreeNode uzel = (TreeNode)uzly[Convert.ToString(drv[p.Column_id])];
				TreeNode rodic = (TreeNode)uzly[Convert.ToString(drv[p.Column_parent_id])];
				// A parent id not found among the ids, or a row naming itself as its parent, makes
				// a root node. Example: rows (1, no parent) and (2, parent 1) give root 1 with
				// child 2.
				if (rodic != null && rodic != uzel)
				{
					rodic.Nodes.Add(uzel);
				}
				else
				{
					tree.Nodes.Add(uzel);
				}
			}
			if (p.ExpandAllAfterRead)
			{
				tree.ExpandAll();
			}
		}

		public override void SetKey(string key)
		{
			if (tree == null || key == null)
			{
				return;
			}
			TreeNode uzel = najdi(tree.Nodes, key);
			if (uzel != null)
			{
				tree.SelectedNode = uzel;
				uzel.EnsureVisible();
			}
		}

		private TreeNode najdi(TreeNodeCollection uzly, string key)
		{
			foreach (TreeNode uzel in uzly)
			{
				if (string.Equals(Convert.ToString(((DataRow)uzel.Tag)[ObjektCiselnik.KeyField]), key, StringComparison.OrdinalIgnoreCase))
				{
					return uzel;
				}
				TreeNode nalezeny = najdi(uzel.Nodes, key);
				if (nalezeny != null)
				{
					return nalezeny;
				}
			}
			return null;
		}

		private void vyber(TreeNode uzel)
		{
			if (uzel == null)
			{
				return;
			}
			DataRow row = (DataRow)uzel.Tag;
			AvCiselnik.AddTreeViewButtonParams p = ObjektCiselnik.treeviewParams;
			// A node whose select-allowed column is false cannot be picked.
			if (!string.IsNullOrEmpty(p.Column_isSelectAllowed) && row.Table.Columns.Contains(p.Column_isSelectAllowed)
				&& row[p.Column_isSelectAllowed] != DBNull.Value && !Convert.ToBoolean(row[p.Column_isSelectAllowed]))
			{
				// Only an explicit false blocks the pick; a missing column or a null value lets it
				// through.
				return;
			}
			Vyber(Convert.ToString(row[ObjektCiselnik.KeyField]));
		}
	}
}
