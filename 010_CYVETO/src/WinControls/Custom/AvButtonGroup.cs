using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Sloupec tlačítek vedle seznamu agendy (položky menu umístěné do tlačítek). S tlačítky se zobrazuje
	/// i rozdělovač OdkazNaSplitter; bez tlačítek jsou oba skryté.
	/// </summary>
	public class AvButtonGroup : AvPanel
	{
		private const int okraj = 4;
		private AvSplitter odkazNaSplitter;

		public AvButtonGroup()
		{
			AutoScroll = true;
			Visible = false;
		}

		/// <summary>
		/// Rozdělovač, který se zobrazuje a skrývá spolu se skupinou.
		/// </summary>
		public AvSplitter OdkazNaSplitter
		{
			get { return odkazNaSplitter; }
			set { odkazNaSplitter = value; }
		}

		/// <summary>
		/// Přidá tlačítko položky menu (UID položky, ParentUID agendy).
		/// </summary>
		public void AddButton(string text, string uid, string parentUID, EventHandler click, bool enabled)
		{
			AvButton btn = new AvButton();
			btn.Text = text;
			btn.UID = uid;
			btn.ParentUID = parentUID;
			btn.Enabled = enabled;
			if (click != null)
			{
				btn.Click += click;
			}
			Controls.Add(btn);
			nastavViditelnost();
		}

		/// <summary>
		/// Odebere všechna tlačítka.
		/// </summary>
		public void RemoveAll()
		{
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				Control c = Controls[i];
				Controls.RemoveAt(i);
				c.Dispose();
			}
			nastavViditelnost();
		}

		/// <summary>
		/// Povolí nebo zakáže tlačítko podle UID položky.
		/// </summary>
		public void SetEnableOnItem(string uid, bool enable)
		{
			foreach (Control c in Controls)
			{
				if (c is AvButton && ((AvButton)c).UID == uid)
				{
					c.Enabled = enable;
				}
			}
		}

		/// <summary>
		/// Srovná tlačítka pod sebe na šířku skupiny.
		/// </summary>
		public void SrovnejCudly()
		{
			int top = okraj;
			int sirka = Math.Max(ClientSize.Width - 2 * okraj, 20);
			for (int i = 0; i < Controls.Count; i++)
			{
				Control c = Controls[i];
				c.Location = new Point(okraj, top);
				c.Width = sirka;
				c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				top += c.Height + okraj;
			}
		}

		/// <summary>
		/// Nastaví šířku podle nejdelšího textu tlačítka.
		/// </summary>
		public void SetMinWidth()
		{
			int sirka = 0;
			foreach (Control c in Controls)
			{
				sirka = Math.Max(sirka, TextRenderer.MeasureText(c.Text, c.Font).Width + 20);
			}
			if (Controls.Count > 0)
			{
				Width = sirka + 2 * okraj + SystemInformation.VerticalScrollBarWidth;
				SrovnejCudly();
			}
		}

		private void nastavViditelnost()
		{
			Visible = Controls.Count > 0;
			if (odkazNaSplitter != null)
			{
				odkazNaSplitter.Visible = Visible;
			}
		}
	}
}
