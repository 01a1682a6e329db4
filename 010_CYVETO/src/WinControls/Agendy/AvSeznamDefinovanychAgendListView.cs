/*
 * Shows all defined agendas in one AvSeznamAgend, with each module as a ListViewGroup keyed by its
 * ID. Activating a row opens the selected agenda through agenda_OnSelect. A selection change
 * reports the module ID, agenda ID and description through vyvolejZmenaOznaceniAgendy.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.Agendy
{
	/// <summary>
	/// Seznam definovanych agend jako jeden seznam ikon; agendy jsou ve skupinach po modulech.
	/// </summary>
	public class AvSeznamDefinovanychAgendListView : AvSeznamDefinovanychAgend
	{
		#region Promenne
		private AvSeznamAgend seznam;
		#endregion

		public AvSeznamDefinovanychAgendListView()
		{
			InitializeComponent();
			// The context menu has to exist before it is assigned to the list.
			vytvorCMenuProAgendy(TypZobrazeniEnum.ListView);
			seznam.ContextMenuStrip = cMenuProVetsinuModulu;
			naplnSe();
		}

		private void InitializeComponent()
		{
			this.seznam = new AvSeznamAgend();
			this.SuspendLayout();
			// 
			// seznam
			// 
			this.seznam.Dock = DockStyle.Fill;
			this.seznam.Name = "seznam";
			this.seznam.TabIndex = 0;
			this.seznam.ItemActivate += new EventHandler(seznam_ItemActivate);
			this.seznam.SelectedIndexChanged += new EventHandler(seznam_SelectedIndexChanged);
			// 
			// AvSeznamDefinovanychAgendListView
			// 
			this.Controls.Add(this.seznam);
			this.Name = "AvSeznamDefinovanychAgendListView";
			this.ResumeLayout(false);
		}

		private void naplnSe()
		{
			foreach (AvSeznamAgend.Modul modul in AvSeznamAgend.NactiModuly())
			{
				ListViewGroup skupina = new ListViewGroup(modul.ID, modul.Nazev);
				seznam.Groups.Add(skupina);
				foreach (AvSeznamAgend.Item ag in modul.Agendy)
				{
					// Cleared so that every agenda in this flat view has no parent agenda.
					ag.IDNadrizenaAgenda = null;
					seznam.AddItem(ag, skupina);
				}
			}
		}

		#region Udalosti
		private void seznam_ItemActivate(object sender, EventArgs e)
		{
			otevrit(sender, e);
		}

		private void seznam_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Polozka Otevrit kontextoveho menu je videt, jen je-li oznacena agenda.
			cMenuProVetsinuModulu.Items[0].Visible = seznam.SelectedItems.Count > 0;
			if (seznam.SelectedItems.Count > 0)
			{
				AvSeznamAgend.Item ag = seznam.OznacenaAgenda;
				ListViewGroup skupina = seznam.SelectedItems[0].Group;
				// The group's Name is the module ID that naplnSe gave as the group key, so a row
				// in no group reports a null module.
				vyvolejZmenaOznaceniAgendy(this, skupina == null ? null : skupina.Name, ag.ID, ag.Description);
			}
		}
		#endregion

		#region Prepsane metody
		public override AvSeznamAgend.Item OnlyOneItem
		{
			// Yields the definition only when the whole list holds exactly one agenda, such as one
			// module with one agenda; zero or two agendas give null.
			get { return seznam.Items.Count == 1 ? (AvSeznamAgend.Item)seznam.Items[0].Tag : null; }
		}

		protected override void otevrit(object sender, EventArgs e)
		{
			if (seznam.OznacenaAgenda != null)
				agenda_OnSelect(seznam.OznacenaAgenda.ID, seznam.OznacenaAgenda);
		}

		/// <summary>
		/// Both large-icon commands set the same view.
		/// </summary>
		protected override void nastavVelkeIkony(object sender, EventArgs e) { seznam.View = View.LargeIcon; }
		protected override void nastavLargeIcon(object sender, EventArgs e) { seznam.View = View.LargeIcon; }
		protected override void nastavMaleIkony(object sender, EventArgs e) { seznam.View = View.SmallIcon; }
		protected override void nastavList(object sender, EventArgs e) { seznam.View = View.List; }
		protected override void nastavDetails(object sender, EventArgs e) { seznam.View = View.Details; }
		#endregion
	}
}
