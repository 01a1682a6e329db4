/*
 * Builds a list of code/description pairs for drop-downs in one of two ways. One uses a
 * process-wide cached cPrevodniTabulkaZkratky table filtered by objekt and polozka. The other uses
 * reflection over a type's public static properties, named through its VratNazev method. DejPopis
 * and the string indexer then look items up by code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.Reflection;

namespace CYVETO.WinControls.Custom
{
	public class DropDownSeznam
	{
		public class DDItem 
		{
			/// <summary>
			/// Starts false even though the property carries DefaultValue(true), since that
			/// attribute does not set the field. When true, ToString shows "Popis (Kod)".
			/// </summary>
			bool zobrazPopis;
			public DDItem(string key,  string text) 
			{
				Kod = key;
				Popis = text;
			}			
			public override string ToString()
			{
				if (zobrazPopis)
					return this.Popis + " (" + this.Kod + ")";
				else
					return this.Popis;
			}
			[DefaultValue(true)]
			public bool ZobrazPopis
			{
				get{return zobrazPopis;}
				set{zobrazPopis = value;}
			}
			private string kod;

			public string Kod
			{
				get{return kod;}
				set{kod = value;}
			}
			private string popis;

			public string Popis
			{
				get{return popis;}
				set{popis = value;}
			}
		}

		/// <summary>
		/// Loaded once on first use under a double-checked lock on the DropDownSeznam type object,
		/// and not refreshed afterwards. It is public, so other code can replace it.
		/// </summary>
		public static DataTable cacheTabulka;

		public DropDownSeznam()
		{
			
		}

		public DropDownSeznam(string objekt, string polozka)
		{
			// Runs outside design mode only; in design mode items stays null.
			if (Sys.SharedFramework.NotDesignMode)
			{
				if (cacheTabulka == null)
				{
					lock (this.GetType())
					{
						if (cacheTabulka == null)
						{
							cacheTabulka = cBaseDataCommunication.VratTabulkuZSQL("cPrevodniTabulkaZkratky", Session.Current.ID);
						} //double check
					} //lock
				} 

				DataView dv = new DataView(cacheTabulka);
				dv.RowFilter = string.Format(" objekt='{0}'  and polozka='{1}' ", objekt, polozka);
				// Items keep the view's order, and no matching rows give an empty array.
				items = new DDItem[dv.Count];

				int i = 0;
				foreach(DataRowView dr in dv)
				{
					items[i] = new DDItem(dr["zkratka"].ToString(), dr["nazev"].ToString());
					i++;
				}
			}
		}

		public DropDownSeznam(Type polozka)
		{
			// Each property value becomes a code, and VratNazev(code) gives its description. The
			// type must declare a public static VratNazev that takes one argument. GetProperties
			// does not guarantee any particular order.
			PropertyInfo[] polozky = polozka.GetProperties(BindingFlags.Static | BindingFlags.Public);
			MethodInfo vratNazev = polozka.GetMethod("VratNazev", BindingFlags.Static | BindingFlags.Public);
			items = new DDItem[polozky.Length];
			int i = 0;
			foreach (PropertyInfo pi in polozky)
			{
				string zkratka = pi.GetGetMethod().Invoke(null, null).ToString();
				string nazev = vratNazev.Invoke(null, new object[] {zkratka}).ToString();
				items[i] = new DDItem(zkratka, nazev);
				i++;
			}
		}

		private DDItem[] items;
		public virtual DDItem[] Items
		{
			get{ return items;}
			set{items = value;}
		}

		/// <summary>
		/// Searches linearly and returns the Popis of the first item with that code, or null when
		/// none matches. The indexer below does the same but returns the item itself.
		/// </summary>
		public string DejPopis(string kod)
		{
			string res = null;
			foreach(DDItem ddi in Items)
			{
				if (ddi.Kod == kod)
				{
					res = ddi.Popis;
					break;
				}
			}
			return res;
		}


		public DDItem this[string key]
		{
			get
			{
				DDItem res = null;
				foreach (DDItem ddi in Items) 
				{ 
					if (ddi.Kod == key)
					{
						res = ddi;
						break;
					}
				}
				return res;
			}
		}
	}
}
