/*
 * Builds the icon list of agendas and reads the module and agenda definitions it shows from the
 * session's cached XML agenda list. NactiModuly turns that XML into Modul objects that hold Item
 * definitions. The hosting views add each Item through AddItem, which loads its icon into two
 * image lists kept in step and stores the Item in the row's Tag. OznacenaAgenda, RemoveItem and
 * VratAgendy read the definitions back from those Tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam agend (ikony s popisky) v seznamu definovanych agend. Polozky jsou AvSeznamAgend.Item
	/// (definice agendy z XML seznamu agend).
	/// </summary>
	public class AvSeznamAgend : ListView
	{
		/// <summary>
		/// UID, kterym se zada o otevreni seznamu agend (misto spusteni agendy).
		/// </summary>
		public const string NovaAgenda = "NOVA_AGENDA";

		#region Item
		/// <summary>
		/// Definice jedne agendy ze seznamu agend.
		/// </summary>
		public class Item : IDefiniceAgendy
		{
			private string id;
			private string label;
			private string description;
			private string picture;
			private string assemblyName;
			private string className;
			private string idNadrizenaAgenda;
			private string guidProFrmWorking;
			private ParametryProAgendu parms = new ParametryProAgendu();

			public string ID { get { return id; } set { id = value; } }
			public string Label { get { return label; } set { label = value; } }
			public string Description { get { return description; } set { description = value; } }
			public string Picture { get { return picture; } set { picture = value; } }
			public string AssemblyName { get { return assemblyName; } set { assemblyName = value; } }
			public string ClassName { get { return className; } set { className = value; } }
			public string IDNadrizenaAgenda { get { return idNadrizenaAgenda; } set { idNadrizenaAgenda = value; } }
			public string GuidProFrmWorking { get { return guidProFrmWorking; } set { guidProFrmWorking = value; } }
			public ParametryProAgendu Parms { get { return parms; } set { parms = value; } }

			/// <summary>
			/// Returns the label, so the item shows as its label wherever it is rendered as text.
			/// </summary>
			public override string ToString()
			{
				return label;
			}
		}

		/// <summary>
		/// Modul seznamu agend s jeho agendami.
		/// </summary>
		internal class Modul
		{
			public string ID;
			public string Nazev;
			public List<Item> Agendy = new List<Item>();
		}

		/// <summary>
		/// Precte moduly a agendy z XML seznamu agend aktualni session (MODUL pod korenem,
		/// AGENDA pod MODUL).
		/// </summary>
		internal static List<Modul> NactiModuly()
		{
			List<Modul> moduly = new List<Modul>();
			XmlDocument doc = CYVETO.Client.Agendy.GetAgendyXMLFileZCache(Session.Current.ID);
			// With no XML document for the session, or no root element, the empty list is returned
			// and the views show nothing.
			if (doc == null || doc.DocumentElement == null)
				return moduly;
			foreach (XmlNode nModule in doc.DocumentElement)
			{
				// Whitespace, comment nodes and elements other than MODUL are skipped; a module
				// with no AGENDA element is still added, with an empty agenda list.
				if (nModule.NodeType != XmlNodeType.Element || nModule.Name != "MODUL")
					continue;
				XmlElement eModule = (XmlElement)nModule;
				Modul modul = new Modul();
				modul.ID = eModule.GetAttribute("Guid");
				// Every ampersand is removed, so a name "&Sklad" becomes "Sklad"; a missing
				// attribute gives an empty string from GetAttribute, not null.
				modul.Nazev = eModule.GetAttribute("Name").Replace("&", "");
				foreach (XmlNode nAgenda in eModule)
				{
					if (nAgenda.NodeType != XmlNodeType.Element || nAgenda.Name != "AGENDA")
						continue;
					XmlElement eAgenda = (XmlElement)nAgenda;
					Item ag = new Item();
					ag.ID = eAgenda.GetAttribute("Guid");
					ag.Label = eAgenda.GetAttribute("Label").Replace("&", "");
					ag.Description = eAgenda.GetAttribute("Description");
					ag.Picture = eAgenda.GetAttribute("ICOFile");
					ag.AssemblyName = eAgenda.GetAttribute("AssemblyName");
					ag.ClassName = eAgenda.GetAttribute("ClassName");
					modul.Agendy.Add(ag);
				}
				moduly.Add(modul);
			}
			return moduly;
		}
		#endregion

		public AvSeznamAgend()
		{
			// Both lists receive one image per agenda in the same order, so one index picks the
			// 32-pixel image in LargeIcon view and the matching 16-pixel image in SmallIcon view.
			this.LargeImageList = new ImageList();
			this.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.LargeImageList.ImageSize = new Size(32, 32);
			this.SmallImageList = new ImageList();
			this.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.SmallImageList.ImageSize = new Size(16, 16);
			this.MultiSelect = false;
			this.HideSelection = false;
			this.View = View.LargeIcon;
			// These columns appear only in Details view, filled by the label and description
			// subitems that AddItem supplies in this order.
			this.Columns.Add("Agenda", 200);
			this.Columns.Add("Popis", 400);
		}

		#region Polozky
		/// <summary>
		/// Prida agendu do seznamu (do skupiny, neni-li null).
		/// </summary>
		public void AddItem(Item agenda, ListViewGroup skupina)
		{
			// Stays -1 when the agenda has no picture or the icon fails to load, which leaves the
			// row without an image.
			int obrazek = -1;
			if (agenda.Picture != null && agenda.Picture.Length > 0)
			{
				try
				{
					this.LargeImageList.Images.Add(IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + agenda.Picture, 32));
					this.SmallImageList.Images.Add(IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + agenda.Picture, 16));
					// The new image is last in the large list, so its index is Count - 1; the
					// third agenda with an icon gets index 2.
					obrazek = this.LargeImageList.Images.Count - 1;
				}
				catch (Exception ex)
				{
					// The failure is reported and the agenda is still added, only without an icon.
					CYVETOErrors.UserErrorsDeveloperOnly(ex);
				}
			}
			ListViewItem polozka = new ListViewItem(new string[] { agenda.Label, agenda.Description }, obrazek);
			polozka.Tag = agenda;
			polozka.ToolTipText = agenda.Description;
			if (skupina != null)
				polozka.Group = skupina;
			this.Items.Add(polozka);
		}

		public void AddItem(Item agenda)
		{
			AddItem(agenda, null);
		}

		/// <summary>
		/// Odebere agendu s danym ID.
		/// </summary>
		public void RemoveItem(string id)
		{
			// Runs from the end so that RemoveAt does not shift rows not yet checked; every row
			// whose agenda has this ID is removed, not just the first.
			for (int i = this.Items.Count - 1; i >= 0; i--)
			{
				Item ag = this.Items[i].Tag as Item;
				if (ag != null && ag.ID == id)
					this.Items.RemoveAt(i);
			}
		}

		/// <summary>
		/// Oznacena agenda (null, neni-li zadna oznacena).
		/// </summary>
		public Item OznacenaAgenda
		{
			get
			{
				// MultiSelect is off, so at most one row is selected.
				if (this.SelectedItems.Count == 0)
					return null;
				return this.SelectedItems[0].Tag as Item;
			}
		}

		/// <summary>
		/// Vsechny agendy v seznamu.
		/// </summary>
		public Item[] VratAgendy()
		{
			Item[] ret = new Item[this.Items.Count];
			for (int i = 0; i < this.Items.Count; i++)
				ret[i] = (Item)this.Items[i].Tag;
			return ret;
		}
		#endregion
	}
}
