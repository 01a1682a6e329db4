using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Seznam agendy jako strom: radky z ObjektProLoad se skladaji do uzlu podle sloupcu
	/// IDIdentifier a IDParentIdentifier, text uzlu je ze sloupce IDText. Vyber uzlu synchronizuje
	/// detail (ObjektProSynchronizaci) a menu (SynchronizeEvent).
	/// </summary>
	public class AvTreeViewSCudly : AvUserControl, CYVETO.Prizpusobeni.ITreeViewProAgendu
	{
		#region Promenne
		private System.Windows.Forms.TreeView treeView;
		private ImageList imageList;
		private IDataSource objektProLoad;
		private AvISynchronize objektProSynchronizaci;
		private AvFramesSeznamDetail mainFrame;
		private Hashtable uzly = new Hashtable();
		private string uid;
		private string idIdentifier = "id";
		private string idParentIdentifier = "idParent";
		private string idText = "popisek";
		private string imageIndexField;
		private string selectedImageIndexField;
		private string picture;
		private string selectedPicture;
		private bool ignorujChybejiciNody = false;
		private bool bLock = false;
		#endregion

		public event SynchronizeDelegate SynchronizeEvent;

		public AvTreeViewSCudly()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new ImageList();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ColorDepth = ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new Size(16, 16);
			// 
			// treeView
			// 
			this.treeView.Dock = DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageList = this.imageList;
			this.treeView.Name = "treeView";
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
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
		/// Strom s uzly (Tag uzlu je jeho DataRow).
		/// </summary>
		public System.Windows.Forms.TreeView TreeView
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
		/// ID vybraneho uzlu.
		/// </summary>
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		public string IDIdentifier
		{
			get { return idIdentifier; }
			set { idIdentifier = value; }
		}

		public string IDParentIdentifier
		{
			get { return idParentIdentifier; }
			set { idParentIdentifier = value; }
		}

		public string IDText
		{
			get { return idText; }
			set { idText = value; }
		}

		public string ImageIndexField
		{
			get { return imageIndexField; }
			set { imageIndexField = value; }
		}

		public string SelectedImageIndexField
		{
			get { return selectedImageIndexField; }
			set { selectedImageIndexField = value; }
		}

		/// <summary>
		/// Radky, jejichz nadrizeny uzel ve vysledku neni, se daji do korene (jinak je to chyba).
		/// </summary>
		public bool IgnorujChybejiciNody
		{
			get { return ignorujChybejiciNody; }
			set { ignorujChybejiciNody = value; }
		}

		/// <summary>
		/// Blokuje synchronizaci pri zmene vyberu.
		/// </summary>
		public bool BLock
		{
			get { return bLock; }
			set { bLock = value; }
		}

		/// <summary>
		/// Ikona uzlu (obrazek s indexem 0).
		/// </summary>
		public string Picture
		{
			get { return picture; }
			set
			{
				picture = value;
				if (picture != null)
				{
					Image obrazek = IcoManager.NavalBitmapuZIkony(picture, 16);
					if (imageList.Images.Count > 0)
					{
						ArrayList ostatni = new ArrayList();
						for (int i = 1; i < imageList.Images.Count; i++)
							ostatni.Add(imageList.Images[i]);
						imageList.Images.Clear();
						imageList.Images.Add(obrazek);
						foreach (Image img in ostatni)
							imageList.Images.Add(img);
					}
					else
					{
						imageList.Images.Add(obrazek);
					}
				}
			}
		}

		/// <summary>
		/// Ikona vybraneho uzlu (prida se na konec obrazku); null = stejna jako nevybraneho.
		/// </summary>
		public string SelectedPicture
		{
			get { return selectedPicture; }
			set
			{
				selectedPicture = value;
				if (selectedPicture != null)
				{
					AddImage(selectedPicture);
					treeView.SelectedImageIndex = imageList.Images.Count - 1;
				}
			}
		}
		#endregion

		#region Nacteni dat
		/// <summary>
		/// Prida obrazek pro uzly (index podle poradi pridani, 0 je Picture).
		/// </summary>
		public void AddImage(string imageFileName)
		{
			imageList.Images.Add(IcoManager.NavalBitmapuZIkony(imageFileName, 16));
		}

		/// <summary>
		/// Nacte data a postavi strom znovu.
		/// </summary>
		public void Requery()
		{
			if (objektProLoad == null)
				return;
			DataTable tabulka = objektProLoad.LoadTable();
			string vybrany = uid;
			treeView.BeginUpdate();
			try
			{
				treeView.Nodes.Clear();
				uzly.Clear();
				if (tabulka != null)
				{
					foreach (DataRow radek in tabulka.Rows)
					{
						TreeNode uzel = new TreeNode(Convert.ToString(radek[idText]));
						uzel.Tag = radek;
						if (imageIndexField != null && tabulka.Columns.Contains(imageIndexField) && radek[imageIndexField] != DBNull.Value)
							uzel.ImageIndex = Convert.ToInt32(radek[imageIndexField]);
						if (selectedImageIndexField != null && tabulka.Columns.Contains(selectedImageIndexField) && radek[selectedImageIndexField] != DBNull.Value)
							uzel.SelectedImageIndex = Convert.ToInt32(radek[selectedImageIndexField]);
						else
							uzel.SelectedImageIndex = uzel.ImageIndex;
						uzly[Convert.ToString(radek[idIdentifier])] = uzel;
					}
					foreach (DataRow radek in tabulka.Rows)
					{
						TreeNode uzel = (TreeNode)uzly[Convert.ToString(radek[idIdentifier])];
						object rodic = tabulka.Columns.Contains(idParentIdentifier) ? radek[idParentIdentifier] : DBNull.Value;
						if (rodic == DBNull.Value || rodic == null || Convert.ToString(rodic) == "")
						{
							treeView.Nodes.Add(uzel);
						}
						else if (uzly.ContainsKey(Convert.ToString(rodic)))
						{
							((TreeNode)uzly[Convert.ToString(rodic)]).Nodes.Add(uzel);
						}
						else if (ignorujChybejiciNody)
						{
							treeView.Nodes.Add(uzel);
						}
						else
						{
							throw new Exception("Ve stromu chybí nadřízený uzel " + Convert.ToString(rodic) + " pro uzel " + Convert.ToString(radek[idIdentifier]) + ".");
						}
					}
				}
			}
			finally
			{
				treeView.EndUpdate();
			}
			if (vybrany != null)
				SelectRow(vybrany);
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
		/// Obnovi radek s danym ID (nacte strom znovu a radek znovu vybere).
		/// </summary>
		public void RefreshRow(string uid)
		{
			Requery();
			if (uid != null)
				SelectRow(uid);
		}

		/// <summary>
		/// Vybere uzel s danym ID.
		/// </summary>
		public void SelectRow(string id)
		{
			if (id != null && uzly.ContainsKey(id))
			{
				TreeNode uzel = (TreeNode)uzly[id];
				uzel.EnsureVisible();
				treeView.SelectedNode = uzel;
			}
		}
		#endregion

		#region Synchronizace a menu
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (bLock)
				return;
			DataRow radek = e.Node == null ? null : e.Node.Tag as DataRow;
			uid = radek == null ? null : Convert.ToString(radek[idIdentifier]);
			if (objektProSynchronizaci != null)
				objektProSynchronizaci.Synchronize(uid, radek);
			if (SynchronizeEvent != null)
				SynchronizeEvent(uid, radek);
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
	}
}
