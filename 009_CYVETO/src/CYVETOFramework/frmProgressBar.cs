/*
 * Borderless, topmost progress window that tracks work on two levels: an outer count of steps kept
 * in plain fields, and an inner count of items stored directly in the ProgressBar control's
 * Maximum and Value. PercentDoneSteps combines both into one overall percentage. The text and
 * position setters catch their own exceptions and show the message in the file label instead of
 * propagating it. They also call Refresh so the change is painted immediately.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.CYVETOFramework
{
	public class frmProgressBar : System.Windows.Forms.Form, IProgressForm, IProgress
	{
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lblFile;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private int maxCountSteps;
		private int currentStep;
		/// <summary>
		/// Each instance gets a fresh identifier, which callers may overwrite through Progress_id.
		/// </summary>
		private Guid progress_id=Guid.NewGuid();

		public frmProgressBar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public Guid Progress_id
		{
			get {return progress_id; }
			set { progress_id=value; }
		}

		public int MaxCountSteps
		{
			get { return maxCountSteps;	}
			set { this.maxCountSteps = value; }
		}

		public int CurrentStep
		{
			get { return currentStep; }
			set { currentStep = value; }
		}

		/// <summary>
		/// Uses integer arithmetic. With 4 steps, currentStep 1, 10 items and position 5, the step
		/// part is 100*1/4 = 25 and the item part is 50/4 = 12, giving 37. When MaxCountItems is 0,
		/// the step part is skipped and the result is 0.
		/// </summary>
		public int PercentDoneSteps
		{
			get 
			{
				int percent=0;
				if (maxCountSteps!=0)
				{
					if (MaxCountItems!=0)
					 percent=(100*currentStep)/maxCountSteps;

					percent=percent+(PercentDoneItems / maxCountSteps);
				}
				return percent; 
			}
		}

		public int PercentDoneItems
		{
			get
			{
				if (MaxCountItems==0)
					return 0;
				else
					return (100 * CurrentPosition) / MaxCountItems;
			}
		}

		/// <summary>
		/// Shows the form non-modally, so the caller keeps running and drives progress through the
		/// properties.
		/// </summary>
		public void ShowMe()
		{
            base.Show();
		}

		public void HideMe()
		{
			base.Hide();
		}

		public void CloseMe()
		{
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblAction = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.lblFile = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.progressBar.Location = new System.Drawing.Point(3, 20);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(409, 19);
			this.progressBar.TabIndex = 0;
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(5, 4);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(36, 16);
			this.lblAction.TabIndex = 1;
			this.lblAction.Text = "Akce:";
			// 
			// button1
			// 
			this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button1.Enabled = false;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button1.Location = new System.Drawing.Point(0, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(416, 42);
			this.button1.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.panel1.Enabled = false;
			this.panel1.Location = new System.Drawing.Point(407, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(5, 40);
			this.panel1.TabIndex = 3;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Dock = System.Windows.Forms.DockStyle.Right;
			this.button2.Enabled = false;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button2.Location = new System.Drawing.Point(408, 0);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(8, 42);
			this.button2.TabIndex = 4;
			// 
			// lblFile
			// 
			this.lblFile.AutoSize = true;
			this.lblFile.Location = new System.Drawing.Point(42, 4);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(19, 16);
			this.lblFile.TabIndex = 5;
			this.lblFile.Text = "file";
			// 
			// frmProgressBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 42);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.lblAction);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProgressBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Progress...";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#region IProgress Members

		public string CurrentProgressItemText
		{
			get 
			{
				return this.lblFile.Text; 
			}	
			set 
			{
				try
				{
					if (this.lblFile.Text!=value)
					{
						this.lblFile.Text=value;
						this.Refresh();
					}
				}
				catch(Exception e)
				{
					try
					{
						this.lblFile.Text="CPIT: "+e.Message;
					}
					catch
					{}
				}
			}		
		}

		public string CurrentActionText
		{
			get 
			{
				return this.lblAction.Text; 
			}
			set 
			{ 
				try
				{
					if (this.lblAction.Text!=value)
					{
						this.lblAction.Text = value; 
						// Moves the file label to just after the action label, overlapping it by 2
						// pixels and never closer than 5 pixels to the left edge.
						if (this.lblAction.Size.Width-2 > 5)
						{
							this.lblFile.Left=this.lblAction.Size.Width-2;
						}
						else
						{
							this.lblFile.Left = 5;
						}
						this.Refresh();
					}
				}
				catch(Exception e)
				{
					try
					{
						this.lblFile.Text="CAT: "+e.Message;
					}
					catch
					{}
				}
			}		
		}

		/// <summary>
		/// Maximální poèet krokù operace. Nastavení hodnoty promìnné hodnotou menší než je aktuální hodnota dojde k resetování promìnné.
		/// </summary>
		public int MaxCountItems
		{
			get
			{
				return progressBar.Maximum;
			}
			set
			{
				if (progressBar.Maximum!=value)
				{
					progressBar.Maximum=value;
				}
			}
		}

		/// <summary>
		/// Aktuální nastavená úroveò postupu operace.
		/// </summary>
		public int CurrentPosition
		{
			get
			{
				return progressBar.Value;
			}
			set
			{
				try
				{
					if (progressBar.Value!=value)
					{
                        int newValue = value;

                        // Clamps to the bar's range before assigning, since ProgressBar.Value
                        // throws for out-of-range values; with Maximum 100, setting 150 shows 100.
                        if (newValue > progressBar.Maximum) 
                        {
                            newValue = progressBar.Maximum;                            
                        }
                        if (newValue < progressBar.Minimum) 
                        {
                            newValue = progressBar.Minimum;
                        }
                        progressBar.Value = newValue;
					}
				}
				catch(Exception e)
				{
                    try
                    {
                        // Errors are reported in the file label with a "CP: " prefix rather than
                        // thrown to the caller.
                        this.lblFile.Text = "CP: " + e.Message;
                    }
                    catch
                    {
                    }
				}
			}
		}

		#endregion
	}
}
