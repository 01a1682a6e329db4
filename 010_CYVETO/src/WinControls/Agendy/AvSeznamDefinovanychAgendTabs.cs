/*
 * Shows one tab per module, each holding its own AvSeznamAgend with that module's agendas, and
 * counts the agendas while filling. All lists share one context menu and one set of handlers, so
 * opening works on the list of the selected tab. Switching tabs reports the module through
 * vyvolejZmenaZalozkyModulu, selecting an agenda reports module and agenda through
 * vyvolejZmenaOznaceniAgendy, and the view-mode commands apply to every tab's list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.Agendy
{
	/// <summary>
	/// Seznam definovanych agend po zalozkach: kazdy modul ma zalozku se svymi agendami.
	/// </summary>
	public class AvSeznamDefinovanychAgendTabs : AvSeznamDefinovanychAgend
	{
		#region Promenne
		private TabControl tabModuly;
		private List<AvSeznamAgend.Modul> moduly;
		/// <summary>
		/// Counts agendas over all modules, so that together with jedinaAgenda OnlyOneItem can
		/// answer without walking the tabs.
		/// </summary>
		private int pocetAgend = 0;
		private AvSeznamAgend.Item jedinaAgenda;
		#endregion

		public AvSeznamDefinovanychAgendTabs()
		{
			InitializeComponent();
			vytvorCMenuProAgendy(TypZobrazeniEnum.Zalozky);
			naplnSe();
		}

		private void InitializeComponent()
		{
			this.tabModuly = new TabControl();
			this.SuspendLayout();
			// 
			// tabModuly
			// 
			this.tabModuly.Dock = DockStyle.Fill;
			this.tabModuly.Name = "tabModuly";
			this.tabModuly.TabIndex = 0;
			this.tabModuly.SelectedIndexChanged += new EventHandler(tabModuly_SelectedIndexChanged);
			// 
			// AvSeznamDefinovanychAgendTabs
			// 
			this.Controls.Add(this.tabModuly);
			this.Name = "AvSeznamDefinovanychAgendTabs";
			this.ResumeLayout(false);
		}

		#region Naplneni
		private void naplnSe()
		{
			moduly = AvSeznamAgend.NactiModuly();
			foreach (AvSeznamAgend.Modul modul in moduly)
			{
				TabPage zalozka = new TabPage(modul.Nazev);
				// The selection handlers read the Modul from the tab's Tag to get the module ID
				// and name.
				zalozka.Tag = modul;
				AvSeznamAgend seznam = new AvSeznamAgend();
				seznam.Dock = DockStyle.Fill;
				seznam.ContextMenuStrip = cMenuProVetsinuModulu;
				seznam.ItemActivate += new EventHandler(seznam_ItemActivate);
				seznam.SelectedIndexChanged += new EventHandler(seznam_SelectedIndexChanged);
				foreach (AvSeznamAgend.Item ag in modul.Agendy)
				{
					seznam.AddItem(ag);
					pocetAgend++;
					// Holds the last agenda added; when pocetAgend ends at 1, this is the only
					// agenda.
					jedinaAgenda = ag;
				}
				zalozka.Controls.Add(seznam);
				tabModuly.TabPages.Add(zalozka);
			}
		}

		private AvSeznamAgend aktualniSeznam
		{
			get
			{
				if (tabModuly.SelectedTab == null || tabModuly.SelectedTab.Controls.Count == 0)
					return null;
				// Relies on the list being the first control of each tab, as naplnSe adds it; null
				// when no tab is selected.
				return tabModuly.SelectedTab.Controls[0] as AvSeznamAgend;
			}
		}
		#endregion

		#region Udalosti
		private void seznam_ItemActivate(object sender, EventArgs e)
		{
			otevrit(sender, e);
		}

		private void seznam_SelectedIndexChanged(object sender, EventArgs e)
		{
			// sender is the list that raised the event, because all lists share this handler.
			AvSeznamAgend.Item ag = ((AvSeznamAgend)sender).OznacenaAgenda;
			AvSeznamAgend.Modul modul = (AvSeznamAgend.Modul)tabModuly.SelectedTab.Tag;
			// Polozka Otevrit kontextoveho menu je videt, jen je-li oznacena agenda.
			cMenuProVetsinuModulu.Items[0].Visible = ag != null;
			if (ag != null)
				vyvolejZmenaOznaceniAgendy(this, modul.ID, ag.ID, ag.Description);
		}

		private void tabModuly_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabModuly.SelectedTab != null)
			{
				AvSeznamAgend.Modul modul = (AvSeznamAgend.Modul)tabModuly.SelectedTab.Tag;
				vyvolejZmenaZalozkyModulu(this, modul.ID, null, modul.Nazev);
			}
		}
		#endregion

		#region Prepsane metody
		public override AvSeznamAgend.Item OnlyOneItem
		{
			get { return pocetAgend == 1 ? jedinaAgenda : null; }
		}

		public override void InicializujZvolenouZalozku()
		{
			// Raises the module notification for the tab already selected, so listeners learn the
			// initial module without waiting for a tab change; nothing happens when there are no
			// modules.
			if (tabModuly.TabPages.Count > 0)
				tabModuly_SelectedIndexChanged(this, EventArgs.Empty);
		}

		protected override void otevrit(object sender, EventArgs e)
		{
			AvSeznamAgend seznam = aktualniSeznam;
			if (seznam != null && seznam.OznacenaAgenda != null)
				agenda_OnSelect(seznam.OznacenaAgenda.ID, seznam.OznacenaAgenda);
		}

		private void nastavView(View view)
		{
			foreach (TabPage zalozka in tabModuly.TabPages)
			{
				// Lists on hidden tabs are updated too, so every tab shows the same view mode.
				if (zalozka.Controls.Count > 0 && zalozka.Controls[0] is AvSeznamAgend)
					((AvSeznamAgend)zalozka.Controls[0]).View = view;
			}
		}

		protected override void nastavVelkeIkony(object sender, EventArgs e) { nastavView(View.LargeIcon); }
		protected override void nastavLargeIcon(object sender, EventArgs e) { nastavView(View.LargeIcon); }
		protected override void nastavMaleIkony(object sender, EventArgs e) { nastavView(View.SmallIcon); }
		protected override void nastavList(object sender, EventArgs e) { nastavView(View.List); }
		protected override void nastavDetails(object sender, EventArgs e) { nastavView(View.Details); }
		#endregion
	}
}
