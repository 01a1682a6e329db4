/*
 * A top-most Windows Forms window holding one tree view anchored to its top, bottom and left
 * edges; InitializeComponent builds the whole layout, and Dispose releases the component
 * container.
 */
using System.Drawing;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
	public class cAddressBook : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeAddress;
		private System.ComponentModel.Container components = null;

		public cAddressBook()
		{

			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.treeAddress = new System.Windows.Forms.TreeView();
			this.SuspendLayout();

			this.treeAddress.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left);
			this.treeAddress.ImageIndex = -1;
			this.treeAddress.Name = "treeAddress";
			this.treeAddress.SelectedImageIndex = -1;
			this.treeAddress.Size = new System.Drawing.Size(216, 404);
			this.treeAddress.TabIndex = 0;

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(564, 405);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.treeAddress});
			this.Name = "cAddressBook";
			this.Text = "cAddressBook";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
