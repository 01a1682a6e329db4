using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.WinControls.Basic;

namespace CYVETO.Tests
{
	/// <summary>
	/// What the tests that drive a running program (StartTests, ProjektAgendaTests, ClientProgramTests,
	/// FormularTests) share: its Main run as in its own process, and what they look up in its windows:
	/// the open windows, a shown window or control of a type, a menu item by its UID and a field of a window.
	/// </summary>
	public static class Okna
	{
		public static IEnumerable<Form> vsechnyFormy()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		/// <summary>
		/// Runs a program's Main with args on a thread of its own, as in its own process, with a timer of
		/// Main's message loop whose every tick (each interval ms) calls tik. Waits for Main at most sekund
		/// seconds and returns whether it returned; vyjimka is what Main threw.
		/// </summary>
		public static bool spustMain(Type program, string[] args, int interval, Action<System.Windows.Forms.Timer> tik, int sekund, out Exception vyjimka)
		{
			Exception chyba = null;
			Thread vlakno = new Thread(() =>
			{
				System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer();
				casovac.Interval = interval;
				casovac.Tick += (s, e) => tik(casovac);
				casovac.Start();
				try
				{
					program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
				}
				catch (Exception ex)
				{
					chyba = ex;
				}
				casovac.Stop();
			});
			vlakno.IsBackground = true;
			vlakno.SetApartmentState(ApartmentState.STA);
			vlakno.Start();
			bool vratilSe = vlakno.Join(TimeSpan.FromSeconds(sekund));
			vyjimka = chyba;
			return vratilSe;
		}

		/// <summary>
		/// The timer ticks in Main's own message loop, not in a DoEvents or dialog loop that a handler or
		/// the title's update runs: under Mono such a nested loop drops the quit message Exit posts, and a
		/// message box shown from the loop of a dialog that is just closing returns at once.
		/// </summary>
		public static bool zHlavniSmycky()
		{
			int smycky = 0;
			foreach (StackFrame f in new StackTrace().GetFrames())
			{
				MethodBase m = f.GetMethod();
				if (m.DeclaringType != null && m.DeclaringType.Assembly == typeof(Application).Assembly)
					smycky += m.Name == "RunLoop" ? 1 : m.Name == "DoEvents" ? 2 : 0;
			}
			return smycky == 1;
		}

		public static T viditelny<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible) return (T)f;
			return null;
		}

		/// <summary>
		/// Fills the shown login window with admin and heslo (poZobrazeni runs once it is shown) and
		/// presses its OK button.
		/// </summary>
		public static bool prihlas(string heslo, Action poZobrazeni)
		{
			frmLogin login = viditelny<frmLogin>();
			if (login == null) return false;
			if (poZobrazeni != null) poZobrazeni();
			pole<TextBox>(login, "txtLogin").Text = "admin";
			pole<TextBox>(login, "txtHeslo").Text = heslo;
			Button ok = pole<Button>(login, "btnOK");
			login.BeginInvoke(new MethodInvoker(ok.PerformClick));
			return true;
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
