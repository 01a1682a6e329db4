using System;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO
{
	/// <summary>
	/// Texty uzivatelskych schranek (12 textu pro Ctrl+1..Ctrl+0 a Ctrl+F11/F12), nactene
	/// z nastaveni uzivatele; FlushCache zahodi nactene texty po jejich zmene.
	/// </summary>
	public class usrClipBoard
	{
		private const string sekce = "AvCustomClipboard";
		private static string[] texty;

		/// <summary>
		/// Texty schranek (nacitaji se jednou, do FlushCache); chybejici text je prazdny.
		/// </summary>
		public static string[] Texty
		{
			get
			{
				if (texty == null)
				{
					string[] nove = new string[12];
					string tt = AvClientUserConfigSingl.GetProperty(sekce + @"\Body", null);
					string[] casti = tt == null ? new string[0] : tt.Replace("~|~", Convert.ToChar(17).ToString()).Split(Convert.ToChar(17));
					for (int i = 0; i < nove.Length; i++)
						nove[i] = i < casti.Length ? casti[i] : "";
					texty = nove;
				}
				return texty;
			}
		}

		/// <summary>
		/// Zahodi nactene texty; pristi cteni je nacte z nastaveni znovu.
		/// </summary>
		public static void FlushCache()
		{
			texty = null;
		}
	}
}
