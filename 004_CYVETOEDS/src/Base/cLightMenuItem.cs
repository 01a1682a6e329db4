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
		/// Zkratka je název hodnoty výčtu Shortcut (např. "CtrlF5"); prázdná se nenastavuje.
		/// </summary>
		public cLightMenuItem(string uid, string text, EventHandler onClick, string zkratka) : this(uid, text, onClick)
		{
			if (!String.IsNullOrEmpty(zkratka))
			{
				this.Shortcut = (Shortcut)Enum.Parse(typeof(Shortcut), zkratka, true);
			}
		}
	}
}
