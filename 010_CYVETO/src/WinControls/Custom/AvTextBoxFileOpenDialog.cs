/*
 * A user control that wraps one AvTextBox3Point: when its button is clicked, an OpenFileDialog is
 * shown and the chosen path becomes the control's Text. The dialog settings InitialDirectory,
 * Filter, FilterIndex and CheckFileExists are read from and written to that one dialog instance.
 * Text and the security members are passed to and from the inner text box. IsValid only checks for
 * non-empty text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCustom:CYVETOTextBoxFileOpenDialog")] 
	public class AvTextBoxFileOpenDialog : CYVETO.WinControls.Basic.AvUserControl,
		CYVETO.WinControls.Interfaces.ICheckable, CYVETO.Sys.XamlPrizpusobeni.IAutofillControl, CYVETO.WinControls.Interfaces.ISecurityWinControl
	{
		private bool nenastavovatNahodnouHodnotu = false;
		public bool NenastavovatNahodnouHodnotu
		{
			get
			{
				return nenastavovatNahodnouHodnotu;
			}
			set
			{
				nenastavovatNahodnouHodnotu = value;
			}
		}

		/// <summary>
		/// Always returns false, so no random value is ever set; when NenastavovatNahodnouHodnotu
		/// is false, it only shows a developer message box.
		/// </summary>
		public virtual bool NastavSiNahodnouHodnotu()
		{
			bool result = false;
			if(!nenastavovatNahodnouHodnotu)
			{
				System.OnlyDevelopers.MessageBoxShow("AvTextBoxFileOpenDialog: neni zvolen zpusob nastaveni nahodne hodnoty");
			}
				
			return result;
		}

		private System.ComponentModel.Container components = null;

		public AvTextBoxFileOpenDialog()
		{
			InitializeComponent();
			// InitializeComponent does not create the dialog, so it is built here.
			// RestoreDirectory makes the dialog restore the current directory after it closes.
			if(openFileDialog == null)
			{
				openFileDialog = new OpenFileDialog();
				openFileDialog.RestoreDirectory = true;
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Disabling the wrapper also disables the inner box and its button, so the dialog
			// cannot be opened.
			avTextBox3Point1.Enabled = this.Enabled;
		}

		private bool povinne = false;
		[DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return this.povinne;
			}
			set
			{
				this.povinne = value;
			}
		}

		/// <summary>
		/// Povinne plays no part here, so an empty path counts as invalid whether or not the value
		/// is required.
		/// </summary>
		public bool IsValid()
		{
			bool result = this.Text.Length > 0;
			return result; 
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose(); 
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.avTextBox3Point1 = new CYVETO.WinControls.Basic.AvTextBox3Point();
			this.SuspendLayout();
			// avTextBox3Point1
			this.avTextBox3Point1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avTextBox3Point1.Location = new System.Drawing.Point(0, 0);
			this.avTextBox3Point1.Name = "avTextBox3Point1";
			this.avTextBox3Point1.Pokus = null;
			this.avTextBox3Point1.Size = new System.Drawing.Size(168, 20);
			this.avTextBox3Point1.TabIndex = 0;
			this.avTextBox3Point1.ButtonClick += new System.EventHandler(avTextBox3Point1_ButtonClick);
			// AvTextBoxFileOpenDialog
			this.Controls.Add(this.avTextBox3Point1);
			this.Name = "AvTextBoxFileOpenDialog";
			this.Size = new System.Drawing.Size(168, 20);
			this.ResumeLayout(false);
		}

		private CYVETO.WinControls.Basic.AvTextBox3Point avTextBox3Point1;

		/// <summary>
		/// The inner text box holds the path, so reads and writes go to it.
		/// </summary>
		[Browsable(true)]
		public override string Text
		{
			get
			{
				return this.avTextBox3Point1.Text;
			}
			set
			{
				this.avTextBox3Point1.Text = value;
			}
		}

		public string InitialDirectory
		{
			get
			{
				return this.openFileDialog.InitialDirectory;
			}
			set
			{
				this.openFileDialog.InitialDirectory = value; 
			}
		}

		public string Filter
		{
			get
			{
				return this.openFileDialog.Filter;
			}
			set
			{
				this.openFileDialog.Filter = value; 
			}
		}

		public int FilterIndex
		{
			get
			{
				return this.openFileDialog.FilterIndex;
			}
			set
			{
				this.openFileDialog.FilterIndex = value; 
			}
		}

		public bool CheckFileExists
		{
			get
			{
				return this.openFileDialog.CheckFileExists;
			}
			set
			{
				this.openFileDialog.CheckFileExists = value; 
			}
		}

		private System.Windows.Forms.OpenFileDialog openFileDialog;

		/// <summary>
		/// Holds the handlers and stays null until the first one is added, which is why
		/// onAfterDialogResultOK checks it.
		/// </summary>
		private EventHandler fb = null;
		public event EventHandler AfterDialogResultOK
		{
			add
			{
				fb += value;
			}
			remove
			{
				fb -= value;
			}
		}
		private void onAfterDialogResultOK()
		{
			if(fb != null)
			{
				fb(this, new EventArgs());
			}
		}

		private void avTextBox3Point1_ButtonClick(object sender, System.EventArgs e)
		{
			// On Cancel, nothing changes and no event fires. Text is set before the event fires,
			// so handlers see the new path.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.avTextBox3Point1.Text = openFileDialog.FileName;
				onAfterDialogResultOK();
			}
		}

		#region ISecurityWinControl Members

		/// <summary>
		/// Security settings are passed to the inner text box, which enforces them.
		/// </summary>
		public CYVETO.CYVETOFramework.Security.ConditionList CondList
		{
			get
			{
				return avTextBox3Point1.CondList;
			}
			set
			{
				avTextBox3Point1.CondList = value;
			}
		}

		public string GuidProPravo
		{
			get
			{
				return avTextBox3Point1.GuidProPravo;
			}
			set
			{
				avTextBox3Point1.GuidProPravo = value;
			}
		}

		public CYVETO.CYVETOFramework.Security.Pristupnosti Pristup
		{
			get
			{
				return avTextBox3Point1.Pristup;
			}
			set
			{
				avTextBox3Point1.Pristup = value;			
			}
		}

		public void RefreshSecurityStatus()
		{
			avTextBox3Point1.RefreshSecurityStatus();
		}

		#endregion

	}
}
