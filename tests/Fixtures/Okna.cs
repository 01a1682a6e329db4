using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.Tests
{
	/// <summary>
	/// What the tests that drive a running program (StartTests, ProjektAgendaTests, ClientProgramTests)
	/// look up in its windows: the open windows, a shown control of a type, a menu item by its UID and
	/// a field of a window.
	/// </summary>
	public static class Okna
	{
		public static IEnumerable<Form> vsechnyFormy()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		public static string otevreneFormy()
		{
			string ret = "";
			foreach (Form f in vsechnyFormy())
				ret += f.GetType().Name + "(" + f.Text + (f.Visible ? ", visible" : "") + ") ";
			return ret;
		}

		/// <summary>
		/// A shown control of the given type in any open window.
		/// </summary>
		public static Control najdi(Type typ)
		{
			foreach (Form f in vsechnyFormy())
			{
				if (!f.Visible) continue;
				Control c = najdi(f, typ);
				if (c != null) return c;
			}
			return null;
		}

		public static Control najdi(Control kde, Type typ)
		{
			if (typ.IsInstanceOfType(kde)) return kde;
			foreach (Control c in kde.Controls)
			{
				Control nalezeny = najdi(c, typ);
				if (nalezeny != null) return nalezeny;
			}
			return null;
		}

		/// <summary>
		/// Menu item of a window's menu by its UID.
		/// </summary>
		public static AvMenuItem polozka(Control kde, string uid)
		{
			foreach (Control c in kde.Controls)
			{
				AvMenuItem nalezena = c is MenuStrip ? polozka(((MenuStrip)c).Items, uid) : polozka(c, uid);
				if (nalezena != null) return nalezena;
			}
			return null;
		}

		public static AvMenuItem polozka(ToolStripItemCollection polozky, string uid)
		{
			foreach (ToolStripItem i in polozky)
			{
				if (i is AvMenuItem && ((AvMenuItem)i).UID == uid) return (AvMenuItem)i;
				if (i is ToolStripMenuItem)
				{
					AvMenuItem nalezena = polozka(((ToolStripMenuItem)i).DropDownItems, uid);
					if (nalezena != null) return nalezena;
				}
			}
			return null;
		}

		public static T pole<T>(object o, string jmeno) where T : class
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null) return f.GetValue(o) as T;
			}
			return null;
		}
	}
}
