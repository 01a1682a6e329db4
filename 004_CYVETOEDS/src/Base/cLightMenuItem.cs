using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Položka lehkého menu (modul nebo agenda); UID je Guid z XML definice agend.
	/// </summary>
	public class cLightMenuItem : AvMenuItem
	{
		public cLightMenuItem(string uid, string text, EventHandler onClick) : base(text, onClick)
		{
			this.UID = uid;
		}

		/// <summary>
		/// Zkratka je název hodnoty výčtu Shortcut (např. "CtrlF5"); prázdná nebo neznámá se nenastavuje.
		/// </summary>
		public cLightMenuItem(string uid, string text, EventHandler onClick, string zkratka) : this(uid, text, onClick)
		{
			Shortcut sc;
			if (Enum.TryParse<Shortcut>(zkratka, true, out sc))
			{
				this.Shortcut = sc;
			}
		}
	}
}
