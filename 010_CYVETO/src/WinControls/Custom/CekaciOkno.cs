using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Čekací okno ("Probíhá ..."). Každé NahodOkno vrací identifikátor, kterým se okno zase schová
	/// (ShodOkno). Dokud je nějaké okno nahozené, je kurzor přesýpací hodiny a text posledního okna se
	/// ukazuje v okně frmWorking (je-li ZobrazovatFrmWorking) a v panelu stavového řádku.
	/// </summary>
	public static class CekaciOkno
	{
		#region Atributy

		private static readonly object zamek = new object();
		/// <summary>
		/// Nahozená okna v pořadí nahození: identifikátor -> text.
		/// </summary>
		private static ArrayList poradi = new ArrayList();
		private static Hashtable texty = new Hashtable();
		private static bool zobrazovatFrmWorking = true;
		private static bool isHidden;
		private static StatusBarPanel statusBarPanelWorkingText;
		private static Form frmWorking;
		private static Label lblText;

		#endregion

		#region Vlastnosti

		/// <summary>
		/// Vyvolá se při změně kurzoru; sender je nový kurzor.
		/// </summary>
		public static event EventHandler ZmenaCursoruCekaciOknoEvent;

		/// <summary>
		/// Zda se zobrazuje samostatné okno s textem; jinak jen kurzor a stavový řádek.
		/// </summary>
		public static bool ZobrazovatFrmWorking
		{
			get { return zobrazovatFrmWorking; }
			set
			{
				zobrazovatFrmWorking = value;
				obnovZobrazeni();
			}
		}

		/// <summary>
		/// Skryje okno, i když jsou nějaká nahozená (např. při modálním dialogu agendy).
		/// </summary>
		public static bool IsHidden
		{
			get { return isHidden; }
			set
			{
				isHidden = value;
				obnovZobrazeni();
			}
		}

		/// <summary>
		/// Panel stavového řádku, kam se píše text čekacího okna.
		/// </summary>
		public static StatusBarPanel StatusBarPanelWorkingText
		{
			get { return statusBarPanelWorkingText; }
			set { statusBarPanelWorkingText = value; }
		}

		#endregion

		#region Nahozeni a shozeni

		public static string NahodOkno(string text)
		{
			return NahodOkno(text, true);
		}

		/// <summary>
		/// Nahodí okno s textem a vrátí jeho identifikátor; se zobrazOkno = false jen kurzor a stavový řádek.
		/// </summary>
		public static string NahodOkno(string text, DBBool zobrazOkno)
		{
			string guid = Guid.NewGuid().ToString();
			lock (zamek)
			{
				poradi.Add(guid);
				texty[guid] = new object[] { text, zobrazOkno.IsTrue };
				isHidden = false;
			}
			obnovZobrazeni();
			return guid;
		}

		/// <summary>
		/// Shodí okno daného identifikátoru; neznámý nebo prázdný identifikátor nic nedělá.
		/// </summary>
		public static void ShodOkno(string guid)
		{
			if (string.IsNullOrEmpty(guid))
			{
				return;
			}
			lock (zamek)
			{
				if (!texty.ContainsKey(guid))
				{
					return;
				}
				poradi.Remove(guid);
				texty.Remove(guid);
			}
			obnovZobrazeni();
		}

		/// <summary>
		/// Shodí všechna okna.
		/// </summary>
		public static void ShodOknoZaKazdouCenu()
		{
			lock (zamek)
			{
				poradi.Clear();
				texty.Clear();
				isHidden = false;
			}
			obnovZobrazeni();
		}

		/// <summary>
		/// Změní text posledního nahozeného okna.
		/// </summary>
		public static void ZmenText(string text)
		{
			lock (zamek)
			{
				if (poradi.Count == 0)
				{
					return;
				}
				string guid = (string)poradi[poradi.Count - 1];
				object[] stav = (object[])texty[guid];
				texty[guid] = new object[] { text, stav[1] };
			}
			obnovZobrazeni();
		}

		/// <summary>
		/// Schová všechna okna (např. před zobrazením chyby); nahozená okna zůstávají evidována. Vrací stav
		/// pro ShowAllWorkingWindow.
		/// </summary>
		public static Hashtable HideAllWorkingWindow()
		{
			Hashtable stav = new Hashtable();
			lock (zamek)
			{
				stav["isHidden"] = isHidden;
				isHidden = true;
			}
			obnovZobrazeni();
			return stav;
		}

		/// <summary>
		/// Obnoví zobrazení po HideAllWorkingWindow; s null okna znovu zobrazí.
		/// </summary>
		public static void ShowAllWorkingWindow(Hashtable states)
		{
			lock (zamek)
			{
				isHidden = states != null && states["isHidden"] is bool && (bool)states["isHidden"];
			}
			obnovZobrazeni();
		}

		#endregion

		#region Zobrazeni

		/// <summary>
		/// Nastaví kurzor, stavový řádek a okno podle posledního nahozeného okna.
		/// </summary>
		private static void obnovZobrazeni()
		{
			string text = null;
			bool zobrazOkno = false;
			lock (zamek)
			{
				if (poradi.Count > 0)
				{
					object[] stav = (object[])texty[poradi[poradi.Count - 1]];
					text = (string)stav[0];
					zobrazOkno = (bool)stav[1];
				}
			}
			try
			{
				Cursor kurzor = text != null && !isHidden ? Cursors.WaitCursor : Cursors.Default;
				if (ZmenaCursoruCekaciOknoEvent != null)
				{
					ZmenaCursoruCekaciOknoEvent(kurzor, EventArgs.Empty);
				}
				if (statusBarPanelWorkingText != null)
				{
					StatusBar sb = statusBarPanelWorkingText.Parent;
					if (sb != null && sb.IsHandleCreated && sb.InvokeRequired)
					{
						sb.BeginInvoke(new MethodInvoker(delegate { statusBarPanelWorkingText.Text = text ?? ""; }));
					}
					else
					{
						statusBarPanelWorkingText.Text = text ?? "";
					}
				}
				nastavOkno(text, zobrazOkno && zobrazovatFrmWorking && !isHidden);
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		private static void nastavOkno(string text, bool zobrazit)
		{
			if (frmWorking != null && frmWorking.IsHandleCreated && frmWorking.InvokeRequired)
			{
				frmWorking.BeginInvoke(new MethodInvoker(delegate { nastavOkno(text, zobrazit); }));
				return;
			}
			if (!zobrazit || text == null)
			{
				if (frmWorking != null && frmWorking.Visible)
				{
					frmWorking.Hide();
				}
				return;
			}
			// The window is created only on a thread with a running message loop (the UI thread).
			if (frmWorking == null)
			{
				if (!Application.MessageLoop)
				{
					return;
				}
				frmWorking = new Form();
				frmWorking.FormBorderStyle = FormBorderStyle.FixedToolWindow;
				frmWorking.ControlBox = false;
				frmWorking.ShowInTaskbar = false;
				frmWorking.TopMost = true;
				frmWorking.StartPosition = FormStartPosition.CenterScreen;
				frmWorking.ClientSize = new Size(320, 60);
				frmWorking.Text = "Čekejte prosím";
				lblText = new Label();
				lblText.Dock = DockStyle.Fill;
				lblText.TextAlign = ContentAlignment.MiddleCenter;
				frmWorking.Controls.Add(lblText);
			}
			lblText.Text = text;
			if (!frmWorking.Visible)
			{
				frmWorking.Show();
			}
			frmWorking.Refresh();
		}

		#endregion
	}
}
