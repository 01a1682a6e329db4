/*
 * Arranges the visible IButtonPodForm children in a right-aligned row ordered by Poradi. The
 * arrangement is redone on every layout pass, which AvButtonPodForm triggers when Poradi or
 * JsemVidet changes. Other children are left where they are.
 */
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Spodní panel formuláře s tlačítky. Viditelná tlačítka (IButtonPodForm, JsemVidet) se řadí podle
	/// Poradi a zarovnávají k pravému okraji.
	/// </summary>
	public class AvPanelButtonPodForm : AvPanel
	{
		private const int okraj = 8;
		private const int mezera = 6;

		public AvPanelButtonPodForm()
		{
		}

		private class porovnaniPodlePoradi : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((IButtonPodForm)x).Poradi.CompareTo(((IButtonPodForm)y).Poradi);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			ArrayList tlacitka = new ArrayList();
			foreach (Control ctrl in Controls)
			{
				if (ctrl is IButtonPodForm && ((IButtonPodForm)ctrl).JsemVidet)
				{
					tlacitka.Add(ctrl);
				}
			}
			tlacitka.Sort(new porovnaniPodlePoradi());
			int x = ClientSize.Width - okraj;
			// Buttons are placed from the right edge leftwards, starting with the highest Poradi.
			// In a 300-pixel panel, two 75-pixel buttons land at x = 217 and x = 136.
			for (int i = tlacitka.Count - 1; i >= 0; i--)
			{
				Control ctrl = (Control)tlacitka[i];
				x -= ctrl.Width;
				ctrl.Location = new System.Drawing.Point(x, (ClientSize.Height - ctrl.Height) / 2);
				x -= mezera;
			}
		}
	}
}
