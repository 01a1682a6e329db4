/*
 * Composite of an AvTextBox filling the control and a three-dot button docked at its right edge;
 * the button's click is raised as ButtonClick and the inner box's TextChanged as this control's
 * TextChanged. Text, required state, validity and rights are delegated to the inner box, so its
 * ReadOnly also decides EnableEdit. The button is enabled only when this control is enabled and
 * the inner box has write access.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole s tlačítkem "..." vpravo; stisk tlačítka vyvolá ButtonClick. Povinnost a práva se
	/// řídí vnitřním textovým polem.
	/// </summary>
	public class AvTextBoxButton : AvUserControl, ICheckable, ISecurityWinControl
	{
		protected AvTextBox txtText;
		protected AvXPComboButton btnTlacitko;

		/// <summary>
		/// Vyvolá se po stisku tlačítka.
		/// </summary>
		public event EventHandler ButtonClick;

		public AvTextBoxButton()
		{
			txtText = new AvTextBox();
			btnTlacitko = new AvXPComboButton();
			SuspendLayout();
			txtText.Dock = DockStyle.Fill;
			txtText.Name = "txtText";
			txtText.TabIndex = 0;
			txtText.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
			btnTlacitko.Dock = DockStyle.Right;
			btnTlacitko.Name = "btnTlacitko";
			btnTlacitko.Size = new Size(20, 20);
			btnTlacitko.TriTecky = true;
			btnTlacitko.Click += delegate { if (ButtonClick != null) ButtonClick(this, EventArgs.Empty); };
			// The button is added last, so docking lays it out first and the Fill box takes the
			// remaining width.
			Controls.Add(txtText);
			Controls.Add(btnTlacitko);
			Name = "AvTextBoxButton";
			Size = new Size(168, 20);
			ResumeLayout(false);
		}

		[Browsable(true)]
		public override string Text
		{
			get { return txtText.Text; }
			set { txtText.Text = value; }
		}

		/// <summary>
		/// Zda lze text psát přímo (jinak jen tlačítkem).
		/// </summary>
		[DefaultValue(true)]
		public bool EnableEdit
		{
			// Reads the box's effective ReadOnly, so it returns false under read-only access even
			// after EnableEdit = true.
			get { return !txtText.ReadOnly; }
			set { txtText.ReadOnly = !value; }
		}

		#region ICheckable

		[DefaultValue(false)]
		public bool Povinne
		{
			get { return txtText.Povinne; }
			set { txtText.Povinne = value; }
		}

		public bool IsValid()
		{
			return txtText.IsValid();
		}

		public bool NastavSiNahodnouHodnotu()
		{
			return txtText.NastavSiNahodnouHodnotu();
		}

		public override string ErrorMessageProNevyplneny
		{
			get { return txtText.ErrorMessageProNevyplneny; }
		}

		public override string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get { return txtText.ErrorMessageToolTipNadVykricnikemProNevyplneny; }
		}

		#endregion

		#region Prava

		[DefaultValue(null)]
		public string GuidProPravo
		{
			get { return txtText.GuidProPravo; }
			set { txtText.GuidProPravo = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionList CondList
		{
			get { return txtText.CondList; }
			set { txtText.CondList = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pristupnosti Pristup
		{
			get { return txtText.Pristup; }
			set
			{
				txtText.Pristup = value;
				// Evaluated at the moment of the call; a later change of Enabled does not
				// re-enable the button here.
				btnTlacitko.Enabled = Enabled && value.Equals(Pristupnosti.Zapis);
			}
		}

		public void RefreshSecurityStatus()
		{
			txtText.RefreshSecurityStatus();
			// The inner refresh sets the box's own Pristup, bypassing this setter, so the button
			// is synced explicitly.
			btnTlacitko.Enabled = Enabled && txtText.Pristup.Equals(Pristupnosti.Zapis);
		}

		#endregion
	}
}
