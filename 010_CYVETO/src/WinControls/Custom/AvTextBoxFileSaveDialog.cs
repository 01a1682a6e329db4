/*
 * A composite control: one text box fills the control, and its button opens a save-file dialog.
 * When the user confirms with OK, the chosen path goes into the text box and AfterDialogResultOK
 * is raised. Text, the dialog settings and the security members forward to either the inner box or
 * the dialog, so the control keeps no copies. IsValid only checks that the text is not empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Summary description for AvTextBoxFileSaveDialog.
	/// </summary>
	public class AvTextBoxFileSaveDialog : CYVETO.WinControls.Basic.AvUserControl,CYVETO.WinControls.Interfaces.ICheckable,CYVETO.Sys.XamlPrizpusobeni.IAutofillControl,CYVETO.WinControls.Interfaces.ISecurityWinControl
	{
        private bool nenastavovatNahodnouHodnotu=false;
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

        #region IAutofillControl Members

        /// <summary>
        /// Always returns false. When NenastavovatNahodnouHodnotu is false, it also shows a message
        /// box through OnlyDevelopers.
        /// </summary>
        public virtual bool NastavSiNahodnouHodnotu()
        {
            bool vracet = false;
            if ( !nenastavovatNahodnouHodnotu)
            {
                System.OnlyDevelopers.MessageBoxShow("AvTextBoxFileSaveDialog: neni zvolen zpusob nastaveni nahodne hodnoty");
            }
            return vracet;
        }

        #endregion

		#region implementace ICheckable

		public AvTextBoxFileSaveDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // InitializeComponent never assigns the dialog, so it is created here.
            // InitialDirectory, Filter, FilterIndex and CheckFileExists read this field, so they
            // work only after the constructor has run. RestoreDirectory makes the dialog put the
            // process's current directory back after it closes.
            if (this.saveFileDialog == null)
            {
                this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                this.saveFileDialog.RestoreDirectory = true ;
            }
		}

		
		
	
		private bool povinne=false;

		[System.ComponentModel.DefaultValue(false)]
		public bool Povinne
		{
			get
			{
				return povinne;
			}
			set
			{
				povinne=value;
			}
		}

		/// <summary>
		/// Povinne is not checked here, so empty text fails whether the field is required or not.
		/// For example, "" gives false and "a.txt" gives true.
		/// </summary>
		public bool IsValid()
		{
            bool jeTextDelsiNez0 = this.Text.Length > 0;

            return jeTextDelsiNez0 ;
		}

        
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

        private CYVETO.WinControls.Basic.AvTextBox3Point avTextBox3Point1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed, and it is never assigned in the code shown.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
            this.avTextBox3Point1 = new CYVETO.WinControls.Basic.AvTextBox3Point();
            this.SuspendLayout();
            // 
            // avTextBox3Point1
            // 
            this.avTextBox3Point1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avTextBox3Point1.Location = new System.Drawing.Point(0, 0);
            this.avTextBox3Point1.Name = "avTextBox3Point1";
            this.avTextBox3Point1.Pokus = null;
            this.avTextBox3Point1.Size = new System.Drawing.Size(168, 20);
            this.avTextBox3Point1.TabIndex = 0;
            this.avTextBox3Point1.ButtonClick += new System.EventHandler(this.avTextBox3Point1_ButtonClick);
            // 
            // AvTextBoxFileSaveDialog
            // 
            this.Controls.Add(this.avTextBox3Point1);
            this.Name = "AvTextBoxFileSaveDialog";
            this.Size = new System.Drawing.Size(168, 20);
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        /// <summary>
        /// The text is stored in the inner box, so the base control's own Text is bypassed.
        /// </summary>
        public override string Text
        {
            get
            {
                return this.avTextBox3Point1.Text;
            }
            set
            {
                avTextBox3Point1.Text = value;
            }
        }

        #region Ovdani dialogu
        /// <summary>
        /// The same dialog instance is reused on every button click, so values set here carry over
        /// between openings.
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return saveFileDialog.InitialDirectory;
            }
            set
            {
                saveFileDialog.InitialDirectory = value;
            }
        }

        public string Filter
        {
            get
            {
                return saveFileDialog.Filter;
            }
            set
            {
                saveFileDialog.Filter = value;
            }
        }

        public int FilterIndex
        {
            get
            {
                return saveFileDialog.FilterIndex;
            }
            set
            {
                saveFileDialog.FilterIndex = value;
            }
        }
        /// <summary>
        /// Passed straight to the dialog, where it applies to the path the user picks.
        /// </summary>
        public bool CheckFileExists 
        {
            get
            {
                return saveFileDialog.CheckFileExists;
            }
            set
            {
                saveFileDialog.CheckFileExists = value;
            }
        }

        public event EventHandler AfterDialogResultOK;

        /// <summary>
        /// The event is raised with a new, empty EventArgs, and nothing happens when no handler is
        /// attached.
        /// </summary>
        private void onAfterDialogResultOK()
        {
            if (AfterDialogResultOK != null)
            {
                AfterDialogResultOK(this, new EventArgs());
            }
        }
        private void avTextBox3Point1_ButtonClick(object sender, EventArgs e)
        {

            // If the user cancels, the text stays as it was and no event is raised.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                avTextBox3Point1.Text = saveFileDialog.FileName;
                // The text is set first, so handlers already read the new path from Text.
                onAfterDialogResultOK();
            }

        }
        #endregion

        #region ISecurityWinControl Members
        /// <summary>
        /// All security state lives on the inner box, so this control and its text box always
        /// report the same rights.
        /// </summary>
        public CYVETO.CYVETOFramework.Security.ConditionList CondList
        {
            get
            {
                return this.avTextBox3Point1.CondList;
            }
            set
            {
                this.avTextBox3Point1.CondList = value;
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
                avTextBox3Point1.GuidProPravo=value;
            }
        }

        public CYVETO.CYVETOFramework.Security.Pristupnosti Pristup
        {
            get
            {
                return this.avTextBox3Point1.Pristup;
            }
            set
            {
                this.avTextBox3Point1.Pristup = value;
            }
        }

        public void RefreshSecurityStatus()
        {
            this.avTextBox3Point1.RefreshSecurityStatus();
        }

        #endregion


    }
}
