/*
 * Shows a DataTable supplied by the caller as a tree in an OK/cancel dialog and returns the id of
 * the chosen row. The caller maps the columns and loads the rows through NastavStrom, which also
 * subscribes the sync handler. That handler enables OK only for nodes with image index 1 and
 * switches the expand/collapse menu items by whether the tree has any nodes. OK and cancel write
 * the outcome to selected_id, which Selected_id exposes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.CiselnikyVyber
{
    /// <summary>
    /// Summary description for frmTreeViewBrowse.
    /// </summary>
    public class frmTreeViewBrowse : CYVETO.WinControls.BasicForms.frmOkZrus
    {
        private System.ComponentModel.Container components = null;
        private CYVETO.WinControls.Agendy.AvTreeViewSCudly avTreeViewSCudly;
        /// <summary>
        /// Name of the id column, saved by NastavStrom and read again by btnOK_Click to take the id
        /// from the current data row.
        /// </summary>
        private string column_id;
        /// <summary>
        /// Result of the dialog: null after cancel, empty after OK with no selected node, otherwise
        /// the id column value; NastavStrom's parameter of the same name only preselects a row and
        /// does not set this field.
        /// </summary>
        private string selected_id;

        public frmTreeViewBrowse()
            : base()
        {
            InitializeComponent();
            btnOK.Click += new EventHandler(btnOK_Click);
            btnZrus.Click += new EventHandler(btnZrus_Click);
            // OK starts disabled; only the sync handler enables it, once a node with image index 1
            // is selected.
            btnOK.Enabled = false;

            AvMenuItem[] ami = new AvMenuItem[4];
            ami[0] = new AvMenuItem("Rozbalit větev", new EventHandler(rozbalit));
            ami[0].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\rozbalit_2.ico", 16);

            ami[1] = new AvMenuItem("Rozbalit vše", new EventHandler(rozbalitVse));
            ami[1].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\rozbalit_vse_2.ico", 16);

            ami[2] = new AvMenuItem("Zabalit větev", new EventHandler(zabalit));
            ami[2].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\zabalit_2.ico", 16);

            ami[3] = new AvMenuItem("Zabalit vše", new EventHandler(zabalitVse));
            ami[3].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + @"\Images\univerzalni\zabalit_vse_2.ico", 16);

            AvContextMenu autaContextMenu = new AvContextMenu(ami);
            this.ContextMenuStrip = (ContextMenuStrip)autaContextMenu;
        }

        /// <summary>
        /// Call before the dialog is used: it maps the param columns onto the tree, loads
        /// dataSource and preselects selected_id. Each call adds one more subscription of the sync
        /// handler.
        /// </summary>
        public void NastavStrom(CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams param, DataTable dataSource, string selected_id)
        {
            column_id = param.Column_id;
            avTreeViewSCudly.IDParentIdentifier = param.Column_parent_id;
            avTreeViewSCudly.IDText = param.Column_text;
            avTreeViewSCudly.Picture = null;
            // The first picture becomes the base Picture and each later one is appended with
            // AddImage; e.g. Pictures {"a","b","c"} gives Picture "a", then AddImage("b") and
            // AddImage("c"). Null or empty Pictures leaves Picture null.
            if (param.Pictures != null && param.Pictures.Length > 0)
            {
                foreach (string picture in param.Pictures)
                {
                    if (avTreeViewSCudly.Picture == null)
                    {
                        avTreeViewSCudly.Picture = picture;
                    }
                    else
                    {
                        avTreeViewSCudly.AddImage(picture);
                    }
                }
            }
            avTreeViewSCudly.ImageIndexField = param.Column_imageIndexField;
            avTreeViewSCudly.SelectedImageIndexField = param.Column_selectedImageIndexField;
            avTreeViewSCudly.SynchronizeEvent += new SynchronizeDelegate(avTreeViewSCudly_SynchronizeEvent);
            // Column mapping and images are set above before the data is bound, and
            // RequeryFromDataSet loads the rows only after SetDataTable has given it the table and
            // column names.
            avTreeViewSCudly.TreeView.SetDataTable(dataSource, column_id, param.Column_parent_id, param.Column_text);
            avTreeViewSCudly.TreeView.RequeryFromDataSet();

            // Expands everything only when at least one root node exists, then selects the row
            // whose id is selected_id.
            if (avTreeViewSCudly.TreeView.GetNodeCount(false) > 0)
            {
                avTreeViewSCudly.TreeView.ExpandAll();
            }
            avTreeViewSCudly.SelectRow(selected_id);
        }

        private void avTreeViewSCudly_SynchronizeEvent(string uid, DataRow dr)
        {
            // OK is reset first, so a node that fails the image check below leaves it disabled.
            btnOK.Enabled = false;
            // GetNodeCount(true) counts nodes in all subtrees. An empty tree disables the first
            // four menu items and a non-empty one enables them, each only if ContextMenu and that
            // item are not null.
            if (avTreeViewSCudly.TreeView.GetNodeCount(true) != 0)
            {
                if (this.ContextMenu != null)
                {
                    if (this.ContextMenu.MenuItems[0] != null)
                        this.ContextMenu.MenuItems[0].Enabled = true;
                    if (this.ContextMenu.MenuItems[1] != null)
                        this.ContextMenu.MenuItems[1].Enabled = true;
                    if (this.ContextMenu.MenuItems[2] != null)
                        this.ContextMenu.MenuItems[2].Enabled = true;
                    if (this.ContextMenu.MenuItems[3] != null)
                        this.ContextMenu.MenuItems[3].Enabled = true;
                }
            }
            else
            {
                if (this.ContextMenu != null)
                {
                    if (this.ContextMenu.MenuItems[0] != null)
                        this.ContextMenu.MenuItems[0].Enabled = false;
                    if (this.ContextMenu.MenuItems[1] != null)
                        this.ContextMenu.MenuItems[1].Enabled = false;
                    if (this.ContextMenu.MenuItems[2] != null)
                        this.ContextMenu.MenuItems[2].Enabled = false;
                    if (this.ContextMenu.MenuItems[3] != null)
                        this.ContextMenu.MenuItems[3].Enabled = false;
                }
            }
            // Only a selected node showing image index 1 can be confirmed.
            if (avTreeViewSCudly.TreeView.SelectedNode != null)
            {
                if (avTreeViewSCudly.TreeView.SelectedNode.ImageIndex == 1)
                {
                    btnOK.Enabled = true;
                }
            }
        }

        private void rozbalit(object sender, EventArgs e)
        {
            if (avTreeViewSCudly.TreeView.SelectedNode != null)
                avTreeViewSCudly.TreeView.SelectedNode.ExpandAll();
        }
        /// <summary>
        /// Expands every root node with its whole subtree; the roots are counted with
        /// GetNodeCount(false).
        /// </summary>
        private void rozbalitVse(object sender, EventArgs e)
        {
            for (int i = 0; i < avTreeViewSCudly.TreeView.GetNodeCount(false); i++)
                avTreeViewSCudly.TreeView.Nodes[i].ExpandAll();
        }
        private void zabalit(object sender, EventArgs e)
        {
            if (avTreeViewSCudly.TreeView.SelectedNode != null)
                avTreeViewSCudly.TreeView.SelectedNode.Collapse();
        }
        private void zabalitVse(object sender, EventArgs e)
        {
            for (int i = 0; i < avTreeViewSCudly.TreeView.GetNodeCount(false); i++)
                avTreeViewSCudly.TreeView.Nodes[i].Collapse();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel sets null, which callers can tell apart from the empty string that OK stores when
        /// no node is selected.
        /// </summary>
        private void btnZrus_Click(object sender, EventArgs e)
        {
            selected_id = null;
        }

        /// <summary>
        /// Reads the id through CurrentDataRow, using the column name saved by NastavStrom, then
        /// closes the hosting form through Thisform.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (avTreeViewSCudly.TreeView.SelectedNode != null)
                selected_id = avTreeViewSCudly.TreeView.CurrentDataRow[column_id].ToString();
            else
                selected_id = "";

            this.Thisform.Close();
        }

        /// <summary>
        /// Read after the dialog closes; selected_id lists the three possible values.
        /// </summary>
        public string Selected_id
        {
            get
            {
                return selected_id;
            }
        }

        private void InitializeComponent()
        {
            this.avTreeViewSCudly = new CYVETO.WinControls.Agendy.AvTreeViewSCudly();
            this.HorniPanel.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(72, 9);
            this.btnOK.Name = "btnOK";
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(152, 9);
            this.btnZrus.Name = "btnZrus";
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 260);
            this.DolniPanel.Name = "DolniPanel";
            this.DolniPanel.Size = new System.Drawing.Size(300, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.avTreeViewSCudly);
            this.HorniPanel.Name = "HorniPanel";
            this.HorniPanel.Size = new System.Drawing.Size(300, 260);
            // 
            // avTreeViewSCudly
            // 
            this.avTreeViewSCudly.BLock = false;
            this.avTreeViewSCudly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avTreeViewSCudly.IDIdentifier = "id";
            this.avTreeViewSCudly.IDParentIdentifier = null;
            this.avTreeViewSCudly.IDText = null;
            this.avTreeViewSCudly.ImageIndexField = null;
            this.avTreeViewSCudly.Location = new System.Drawing.Point(0, 0);
            this.avTreeViewSCudly.Name = "avTreeViewSCudly";
            this.avTreeViewSCudly.ObjektProLoad = null;
            this.avTreeViewSCudly.ObjektProSynchronizaci = null;
            this.avTreeViewSCudly.Picture = null;
            this.avTreeViewSCudly.SelectedImageIndexField = null;
            this.avTreeViewSCudly.SelectedPicture = null;
            this.avTreeViewSCudly.Size = new System.Drawing.Size(300, 260);
            this.avTreeViewSCudly.TabIndex = 0;
            this.avTreeViewSCudly.UID = null;
            // 
            // frmTreeViewBrowse
            // 
            this.Name = "frmTreeViewBrowse";
            this.Size = new System.Drawing.Size(300, 300);
            this.HorniPanel.ResumeLayout(false);

        }
    }
}
