using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací okno číselníku (AvCiselnik). Potomci v SestavForm vytvoří obsah (seznam, strom);
	/// výběr záznamu nastaví klíč číselníku a okno zavře. Okno se zavře i při ztrátě aktivace a klávesou Esc.
	/// </summary>
	public class BasePopupForm : Form
	{
		private AvCiselnik objektCiselnik;

		public BasePopupForm()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			Size = new Size(400, 250);
		}

		/// <summary>
		/// Číselník, pro který se vybírá.
		/// </summary>
		public AvCiselnik ObjektCiselnik
		{
			get { return objektCiselnik; }
			set { objektCiselnik = value; }
		}

		/// <summary>
		/// Vytvoří obsah okna.
		/// </summary>
		public virtual void SestavForm()
		{
			if (objektCiselnik != null && objektCiselnik.Width > Width)
			{
				Width = objektCiselnik.Width;
			}
		}

		/// <summary>
		/// Označí záznam s daným klíčem.
		/// </summary>
		public virtual void SetKey(string key)
		{
		}

		public void ShowMe()
		{
			Show();
		}

		/// <summary>
		/// Předá vybraný klíč číselníku a zavře okno.
		/// </summary>
		protected void Vyber(string key)
		{
			AvCiselnik ciselnik = objektCiselnik;
			if (ciselnik == null)
			{
				return;
			}
			ciselnik.Key = key;
			ciselnik.ClosePopupForm();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Escape && objektCiselnik != null)
			{
				e.Handled = true;
				objektCiselnik.ClosePopupForm();
			}
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			// Clicking elsewhere closes the popup; BeginInvoke lets the click finish first.
			if (objektCiselnik != null && IsHandleCreated)
			{
				AvCiselnik ciselnik = objektCiselnik;
				BeginInvoke(new MethodInvoker(delegate { if (!IsDisposed) ciselnik.ClosePopupForm(); }));
			}
		}
	}
}
