using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam agendy jako strom (AvTreeView): radky z ObjektProLoad se skladaji do uzlu podle
	/// sloupcu IDIdentifier a IDParentIdentifier, text uzlu je ze sloupce IDText. Vyber uzlu
	/// synchronizuje detail (ObjektProSynchronizaci) a menu (SynchronizeEvent).
	/// </summary>
	public class AvTreeViewSCudly : AvUserControl, CYVETO.Prizpusobeni.ITreeViewProAgendu
	{
		#region Promenne
		private AvTreeView treeView;
		private IDataSource objektProLoad;
		private AvISynchronize objektProSynchronizaci;
		private AvFramesSeznamDetail mainFrame;
		private string uid;
		private bool bLock = false;
		#endregion

		public event SynchronizeDelegate SynchronizeEvent;

		public AvTreeViewSCudly()
		{
			InitializeComponent();
			this.treeView.IDIdentifier = "id";
		}

		private void InitializeComponent()
		{
			this.treeView = new AvTreeView();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.Name = "treeView";
			this.treeView.TabIndex = 0;
			this.treeView.RowChange += new AvTreeView.EventHandlerUID(this.treeView_RowChange);
			// 
			// AvTreeViewSCudly
			// 
			this.Controls.Add(this.treeView);
			this.Name = "AvTreeViewSCudly";
			this.Size = new Size(300, 400);
			this.ResumeLayout(false);
		}

		#region Vlastnosti
		/// <summary>
		/// Strom s uzly.
		/// </summary>
		public AvTreeView TreeView
		{
			get { return treeView; }
		}

		public IDataSource ObjektProLoad
		{
			get { return objektProLoad; }
			set { objektProLoad = value; }
		}

		public AvISynchronize ObjektProSynchronizaci
		{
			get { return objektProSynchronizaci; }
			set { objektProSynchronizaci = value; }
		}

		public AvFramesSeznamDetail MainFrame
		{
			get { return mainFrame; }
			set { mainFrame = value; }
		}

		/// <summary>
		/// Identifikator seznamu (agendy) pro menu.
		/// </summary>
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		public string IDIdentifier
		{
			get { return treeView.IDIdentifier; }
			set { treeView.IDIdentifier = value; }
		}

		public string IDParentIdentifier
		{
			get { return treeView.IDParentIdentifier; }
			set { treeView.IDParentIdentifier = value; }
		}

		public string IDText
		{
			get { return treeView.IDText; }
			set { treeView.IDText = value; }
		}

		public string ImageIndexField
		{
			get { return treeView.ImageIndexField; }
			set { treeView.ImageIndexField = value; }
		}

		public string SelectedImageIndexField
		{
			get { return treeView.SelectedImageIndexField; }
			set { treeView.SelectedImageIndexField = value; }
		}

		public bool IgnorujChybejiciNody
		{
			get { return treeView.IgnorujChybejiciNody; }
			set { treeView.IgnorujChybejiciNody = value; }
		}

		public string Picture
		{
			get { return treeView.Picture; }
			set { treeView.Picture = value; }
		}

		public string SelectedPicture
		{
			get { return treeView.SelectedPicture; }
			set { treeView.SelectedPicture = value; }
		}

		/// <summary>
		/// Blokuje synchronizaci pri zmene vybraneho uzlu.
		/// </summary>
		public bool BLock
		{
			get { return bLock; }
			set { bLock = value; }
		}
		#endregion

		#region Nacteni dat
		public void AddImage(string imageFileName)
		{
			treeView.AddImage(imageFileName);
		}

		/// <summary>
		/// Nacte data z ObjektProLoad a postavi strom znovu; vybrany uzel zustane vybran.
		/// </summary>
		public void Requery()
		{
			if (objektProLoad == null)
				return;
			string vybrany = treeView.CurrentNodeID;
			DataTable tabulka = objektProLoad.LoadTable();
			treeView.SetDataTable(tabulka, treeView.IDIdentifier, treeView.IDParentIdentifier, treeView.IDText);
			treeView.RequeryFromDataSet();
			if (vybrany != null && vybrany != "")
				treeView.CurrentNodeID = vybrany;
		}

		/// <summary>
		/// Nacte data znovu (strom se nacita hned, ne ve vlakne).
		/// </summary>
		public void RequeryVeVlakne()
		{
			Requery();
		}

		public void RefreshDataset()
		{
			Requery();
		}

		/// <summary>
		/// Nacte znovu jeden radek (smazany radek ze stromu odebere).
		/// </summary>
		public void RefreshRow(string uid)
		{
			if (objektProLoad == null || uid == null || uid == "")
				return;
			treeView.RefreshRow(uid, objektProLoad.LoadTable(uid));
		}

		/// <summary>
		/// Vybere uzel s danym ID.
		/// </summary>
		public void SelectRow(string id)
		{
			treeView.CurrentNodeID = id;
		}
		#endregion

		#region Synchronizace a menu
		private void treeView_RowChange(string UID, DataRow dr)
		{
			if (bLock)
				return;
			if (objektProSynchronizaci != null)
				objektProSynchronizaci.Synchronize(UID, dr);
			if (SynchronizeEvent != null)
				SynchronizeEvent(UID, dr);
		}

		/// <summary>
		/// Povoli/zakaze polozku menu agendy.
		/// </summary>
		public void SetEnableOnMenuItem(string UID, bool enable)
		{
			if (this.UID != null && mainFrame != null)
			{
				mainFrame.SetEnableOnMenuItem(this.UID, UID, enable);
			}
		}

		/// <summary>
		/// Rucne zapne/vypne stav nacitani (napr. pri nacitani sestavy): strom je po dobu nacitani zakazan.
		/// </summary>
		public void NastavRucneProbihaNacitaniDat(bool probiha, string text)
		{
			this.treeView.Enabled = !probiha;
			this.Cursor = probiha ? Cursors.WaitCursor : Cursors.Default;
		}
		#endregion

		public override void OdstranSiObjekty()
		{
			this.treeView.RowChange -= new AvTreeView.EventHandlerUID(this.treeView_RowChange);
			this.treeView.OdstranSiObjekty();
			this.objektProSynchronizaci = null;
			this.mainFrame = null;
			base.OdstranSiObjekty();
		}
	}
}
