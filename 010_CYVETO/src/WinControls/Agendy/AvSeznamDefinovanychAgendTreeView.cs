/*
 * Shows modules as nodes of a tree on the left and the agendas of the selected module in one list
 * on the right. Selecting a node clears the list, refills it from the Modul in the node's Tag and
 * reports the module. Selecting an agenda reports it together with the selected node's module, and
 * activating it opens it through agenda_OnSelect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.Agendy
{
	/// <summary>
	/// Seznam definovanych agend jako strom: vlevo moduly, vpravo agendy vybraneho modulu.
	/// </summary>
	public class AvSeznamDefinovanychAgendTreeView : AvSeznamDefinovanychAgend
	{
		#region Promenne
		private TreeView stromModulu;
		private Splitter splitter;
		private AvSeznamAgend seznam;
		private int pocetAgend = 0;
		private AvSeznamAgend.Item jedinaAgenda;
		#endregion

		public AvSeznamDefinovanychAgendTreeView()
		{
			InitializeComponent();
			vytvorCMenuProAgendy(TypZobrazeniEnum.Strom);
			seznam.ContextMenuStrip = cMenuProVetsinuModulu;
			naplnSe();
		}

		/// <summary>
		/// WinForms docks controls in reverse order of adding, so the tree added last takes the
		/// left edge first, the splitter sits beside it and the list fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.stromModulu = new TreeView();
			this.splitter = new Splitter();
			this.seznam = new AvSeznamAgend();
			this.SuspendLayout();
			// 
			// stromModulu
			// 
			this.stromModulu.Dock = DockStyle.Left;
			this.stromModulu.HideSelection = false;
			this.stromModulu.Name = "stromModulu";
			this.stromModulu.Width = 170;
			this.stromModulu.TabIndex = 0;
			this.stromModulu.AfterSelect += new TreeViewEventHandler(stromModulu_AfterSelect);
			// 
			// splitter
			// 
			this.splitter.Dock = DockStyle.Left;
			this.splitter.Name = "splitter";
			// 
			// seznam
			// 
			this.seznam.Dock = DockStyle.Fill;
			this.seznam.Name = "seznam";
			this.seznam.TabIndex = 1;
			this.seznam.ItemActivate += new EventHandler(seznam_ItemActivate);
			this.seznam.SelectedIndexChanged += new EventHandler(seznam_SelectedIndexChanged);
			// 
			// AvSeznamDefinovanychAgendTreeView
			// 
			this.Controls.Add(this.seznam);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.stromModulu);
			this.Name = "AvSeznamDefinovanychAgendTreeView";
			this.ResumeLayout(false);
		}

		private void naplnSe()
		{
			foreach (AvSeznamAgend.Modul modul in AvSeznamAgend.NactiModuly())
			{
				TreeNode uzel = new TreeNode(modul.Nazev);
				uzel.Tag = modul;
				stromModulu.Nodes.Add(uzel);
				// Agendas are counted here for OnlyOneItem because the list holds only the
				// selected module's agendas.
				pocetAgend += modul.Agendy.Count;
				if (modul.Agendy.Count > 0)
					jedinaAgenda = modul.Agendy[0];
			}
		}

		#region Udalosti
		private void stromModulu_AfterSelect(object sender, TreeViewEventArgs e)
		{
			seznam.Items.Clear();
			AvSeznamAgend.Modul modul = e.Node.Tag as AvSeznamAgend.Modul;
			if (modul != null)
			{
				foreach (AvSeznamAgend.Item ag in modul.Agendy)
					seznam.AddItem(ag);
				vyvolejZmenaZalozkyModulu(this, modul.ID, null, modul.Nazev);
			}
		}

		private void seznam_ItemActivate(object sender, EventArgs e)
		{
			otevrit(sender, e);
		}

		private void seznam_SelectedIndexChanged(object sender, EventArgs e)
		{
			AvSeznamAgend.Item ag = seznam.OznacenaAgenda;
			// Polozka Otevrit kontextoveho menu je videt, jen je-li oznacena agenda.
			cMenuProVetsinuModulu.Items[0].Visible = ag != null;
			if (ag != null && stromModulu.SelectedNode != null)
				vyvolejZmenaOznaceniAgendy(this, ((AvSeznamAgend.Modul)stromModulu.SelectedNode.Tag).ID, ag.ID, ag.Description);
		}
		#endregion

		#region Prepsane metody
		public override AvSeznamAgend.Item OnlyOneItem
		{
			get { return pocetAgend == 1 ? jedinaAgenda : null; }
		}

		public override void InicializujZvolenouZalozku()
		{
			// Selecting the first node fires AfterSelect, which fills the list and reports the
			// module; a node that is already selected is kept.
			if (stromModulu.Nodes.Count > 0 && stromModulu.SelectedNode == null)
				stromModulu.SelectedNode = stromModulu.Nodes[0];
		}

		protected override void otevrit(object sender, EventArgs e)
		{
			if (seznam.OznacenaAgenda != null)
				agenda_OnSelect(seznam.OznacenaAgenda.ID, seznam.OznacenaAgenda);
		}

		protected override void nastavVelkeIkony(object sender, EventArgs e) { seznam.View = View.LargeIcon; }
		protected override void nastavLargeIcon(object sender, EventArgs e) { seznam.View = View.LargeIcon; }
		protected override void nastavMaleIkony(object sender, EventArgs e) { seznam.View = View.SmallIcon; }
		protected override void nastavList(object sender, EventArgs e) { seznam.View = View.List; }
		protected override void nastavDetails(object sender, EventArgs e) { seznam.View = View.Details; }
		#endregion
	}
}
