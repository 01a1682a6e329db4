using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Zaklad dlazdice jedne spustene agendy v seznamu spustenych agend: drzi ID, popisek, ikonu,
	/// stav vyberu a nacitani a posila udalosti pri kliknuti a zavreni. Vzhled kresli potomci.
	/// </summary>
	public class SpustenaAgendaBase : AvUserControl
	{
		#region Promenne
		/// <summary>
		/// Popisek agendy; vytvari ho InitializeComponent potomka.
		/// </summary>
		protected AvLabel lblPopisek;
		protected string picture;
		protected bool selected = false;
		protected bool odstranSiObjektyVolano = false;
		protected bool largeIcon = true;
		protected string id;
		protected string idNadrizenaAgenda;
		/// <summary>
		/// Strana, ke ktere je seznam spustenych agend prichycen (smer gradientu a pruhu nacitani).
		/// </summary>
		protected DockStyle zarovnaniSeznamuSpustenychAgend = DockStyle.Left;
		/// <summary>
		/// Dlazdice se kresli vzdy jako prichycena vlevo (napr. tlacitko Seznam agend).
		/// </summary>
		protected bool jenNaLeve = false;
		protected bool probihaNacitaniDat = false;
		protected bool probihaSestaveniAgendy = true;
		#endregion

		#region Udalosti
		/// <summary>
		/// Kliknuti na dlazdici; parametr je ID agendy.
		/// </summary>
		public event CYVETO.CYVETOFramework.StringClickDelegate SelectEvent;
		/// <summary>
		/// Uzivatel chce agendu zavrit (kontextove menu).
		/// </summary>
		public event EventHandler ZavriMe;
		#endregion

		#region Vlastnosti
		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		public string IDNadrizenaAgenda
		{
			get { return idNadrizenaAgenda; }
			set { idNadrizenaAgenda = value; }
		}

		/// <summary>
		/// Cesta k ikone agendy.
		/// </summary>
		public string Picture
		{
			get { return picture; }
			set
			{
				picture = value;
				RefreshniSiVelikost();
			}
		}

		public string Popisek
		{
			get { return lblPopisek != null ? lblPopisek.Text : null; }
			set
			{
				if (lblPopisek != null)
					lblPopisek.Text = value;
			}
		}

		/// <summary>
		/// Velke (32) nebo male (16) ikony.
		/// </summary>
		public bool LargeIcon
		{
			get { return largeIcon; }
			set
			{
				largeIcon = value;
				RefreshniSiVelikost();
			}
		}

		public virtual bool Selected
		{
			get { return selected; }
			set
			{
				selected = value;
				Invalidate();
			}
		}
		#endregion

		#region Metody
		/// <summary>
		/// Spolecna inicializace po InitializeComponent potomka: kontextove menu se Zavrit (je-li
		/// createMenu) a velikost podle ikon.
		/// </summary>
		protected virtual void myInitializeComponent(bool createMenu)
		{
			if (createMenu)
			{
				this.ContextMenu = new ContextMenu(new MenuItem[] { new MenuItem("&Zavřít", new EventHandler(zavriMe_Click)) });
			}
			RefreshniSiVelikost();
		}

		private void zavriMe_Click(object sender, EventArgs e)
		{
			zavritAgendu();
		}

		/// <summary>
		/// Pozada seznam spustenych agend o zavreni teto agendy.
		/// </summary>
		protected void zavritAgendu()
		{
			if (ZavriMe != null)
				ZavriMe(this, EventArgs.Empty);
		}

		/// <summary>
		/// Nastavi stranu, ke ktere je seznam prichycen; dlazdice jenNaLeve zustava vlevo.
		/// </summary>
		public void NastavSmerGradientu(DockStyle dock)
		{
			zarovnaniSeznamuSpustenychAgend = jenNaLeve ? DockStyle.Left : dock;
			Invalidate();
		}

		public virtual void NastavProbihaNacitaniDat(bool probihaNacitaniDat)
		{
			this.probihaNacitaniDat = probihaNacitaniDat;
			Invalidate();
		}

		public virtual void NastavProbihaSestaveniAgendy(bool probiha)
		{
			this.probihaSestaveniAgendy = probiha;
			Invalidate();
		}

		/// <summary>
		/// Prepocita velikost a rozmisteni podle LargeIcon; provadi potomci.
		/// </summary>
		public virtual void RefreshniSiVelikost()
		{
		}

		/// <summary>
		/// Sirka, kterou dlazdice chce pri zadane standardni sirce seznamu.
		/// </summary>
		public virtual int VratPreferovanouSirku(int standartWidth)
		{
			return standartWidth;
		}

		public virtual void SetFocusNaCudl()
		{
			this.Focus();
		}

		/// <summary>
		/// Zmena vzhledu tlacitka pri najeti mysi (up = true) a odjeti.
		/// </summary>
		protected virtual void changeStatusOfButton(bool up)
		{
		}

		public override void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			this.ContextMenu = null;
			base.OdstranSiObjekty();
		}
		#endregion

		#region Obsluha mysi
		/// <summary>
		/// Leve tlacitko vybere agendu.
		/// </summary>
		protected void object_MouseUp(object sender, MouseEventArgs e)
		{
			if (!odstranSiObjektyVolano && e.Button == MouseButtons.Left)
			{
				if (SelectEvent != null)
					SelectEvent(this.ID);
			}
		}

		protected void SpustenaAgenda_MouseEnter(object sender, EventArgs e)
		{
			changeStatusOfButton(true);
		}

		protected void SpustenaAgenda_MouseLeave(object sender, EventArgs e)
		{
			changeStatusOfButton(false);
		}

		protected void SpustenaAgenda_SizeChanged(object sender, EventArgs e)
		{
			RefreshniSiVelikost();
		}
		#endregion
	}
}
