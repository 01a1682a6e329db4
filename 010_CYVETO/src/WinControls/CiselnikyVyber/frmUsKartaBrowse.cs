/*
 * Lets the user pick a card node, image index 7 or higher, from a tree loaded from a database
 * object. It also acts as a filter source that can publish the cards under the selected node. The
 * constructor builds the load object for getDbObjectName, adds the warehouse and flag parameters,
 * registers the images and loads the tree. getDbObjectName, updateAdditionalParms, the sync
 * handler and btnOK_Click are virtual, so a subclass can change the source, the parameters and the
 * selection rule. JakyKartyVracet decides which image indices enable OK, VcetneNeprANeplSkladu
 * changes the load parameters and reloads, and the chosen id is read from CUsKarta_id after OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.CiselnikyVyber
{
  /// <summary>
  /// Summary description for frmUsKartaBrowse.
  /// </summary>
	public class frmUsKartaBrowse : CYVETO.WinControls.BasicForms.frmOkZrus, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry, IWhereAbleControl, System.ICloneable, IUID
	{

    private string uid;
    /// <summary>
    /// Handlers of AfterValueChange, raised at the start of each sync of the tree selection.
    /// </summary>
    private System.EventHandler afterValueChange;
		#region Members of IUID

    [DefaultValue(null)]
    public string UID
    {
      get { return uid; }
      set { uid = value; }
    }

    public event System.EventHandler AfterValueChange
    {
      add { afterValueChange += value; }
      remove { afterValueChange -= value; }
    }
		#endregion

		#region Members of ISourceProFiltry
		/// <summary>
		/// Acts only for the non-Czech call with a selected node. It collects the ids of nodes with
		/// image index 7, 8 or 9 in that node's subtree and passes them to cTempTabulka for the
		/// current session under "IDselected". The method's own return value is null in every case.
		/// </summary>
		public string VratVyrazWhere(bool cesky)
		{			
      if(avTreeViewSCudly.TreeView.SelectedNode != null && !cesky)
      {
        ArrayList al = new ArrayList();
        vratKarty((AvTreeNode)avTreeViewSCudly.TreeView.SelectedNode,al);
			
        // With no matching nodes nothing is written.
        if(al.Count > 0)
        {
          // Copies the ArrayList into the string array that NaplnTempTabulku takes.
          int i=0;
          cTempTabulka ct = new cTempTabulka(Session.Current.ID);
          string[] vals = new string[al.Count];
          foreach(string id in al)
          {
            vals[i] = id;
            i++;
          }
          ct.NaplnTempTabulku(vals,"IDselected",true);
        }


      }
      return null;
		}

    /// <summary>
    /// Depth-first, children before the node itself. For a selected node S with children A (index
    /// 7) and B (index 3), where B has a child C (index 9), the visit order is A, C, B, S; A and C
    /// are added, and S is added only if its own index is 7, 8 or 9.
    /// </summary>
    private void vratKarty(AvTreeNode tn, ArrayList al)
    {
      if(tn.Nodes.Count > 0)
      {
        foreach(AvTreeNode tn2 in tn.Nodes)
          vratKarty(tn2,al);

      }
      if(tn.ImageIndex == 7 || tn.ImageIndex == 8 || tn.ImageIndex == 9)
      {
        al.Add(tn.ID);
      }
    }

    /// <summary>
    /// Adds no parameters and returns null.
    /// </summary>
    public override string PridejAddParams(ref Hashtable addp, bool cesky)
    {
      return null;
    }
		

    public void RozeberVyraz(string vyraz)
    {
    }

    public void Smaz()
    {
    }

    [DefaultValue(default(CYVETO.WinControls.CiselnikyWhere.FilterRezim))]
    private CYVETO.WinControls.CiselnikyWhere.FilterRezim rezim;
    public FilterRezim Rezim
    {
      get
      {
        return rezim;
      }
      set
      {
        rezim = value;
      }	
    }

    /// <summary>
    /// Simple-mode top position defaults to -1, while the detail-mode position and both tab indices
    /// default to 0.
    /// </summary>
    private int topProSimple = -1;
    /// <summary>
    ///  Pocatecni pozice vyberu pro filtr v simple modu
    /// </summary>
    public int TopProSimple
    {
      get
      {
        return topProSimple;
      }
      set
      {
        topProSimple = value;
      }	
    }

    private int tabIndexProSimple = 0;
    /// <summary>
    /// Poradi v simple modu
    /// </summary>
    public int TabIndexProSimple
    {
      get
      {
        return tabIndexProSimple;
      }
      set
      {
        tabIndexProSimple = value;
      }
    }
    private int topProDetail = 0;
    /// <summary>
    /// Pocatecni pozice vyberu pro filtr v detail modu
    /// </summary>
    public int TopProDetail
    {
      get
      {
        return topProDetail;
      }
      set
      {
        topProDetail = value;
      }
    }
		
		private int tabIndexProDetail = 0;
    /// <summary>
    /// Poradi v detail modu
    /// </summary>
    public int TabIndexProDetail
    {
      get
      {
        return tabIndexProDetail;
      }
      set
      {
        tabIndexProDetail = value;
      }
    }
    #endregion

		#region Members of ISourceProFiltry
		public virtual void ZpracujZmenuPriZadani()
		{
		}

    private CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty = null;

		public CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty 
    {
      get
      {
        return objektVyplneneHodnoty;
      }
      set 
      {
        objektVyplneneHodnoty = value;
      }
    }

    private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;

    public CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
    {
      get { return definiceSestavy; }
      set { definiceSestavy = value; }
    }
		#endregion

		#region Members of CMaAnotationCatcher
    /// <summary>
    /// The tree's current DataTable, exposed through its default view.
    /// </summary>
    public virtual DataView DataProCiselnik
    {
      get
      {
        return avTreeViewSCudly.TreeView.GetDataTable().DefaultView;
      }
    }

    public virtual bool Multiselect
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Returns true; VratVyrazWhere is the method that fills the temp table for this control.
    /// </summary>
    public virtual bool UseTempTable
    {
      get
      {
        return true;
      }
    }

    public bool NewWindow
    {
      get
      {
        return false;
      }
    }
		#endregion

		#region Members of ICiselnik
    /// <summary>
    /// Detail and display both use "nazev", the column the constructor sets as node text; KeyField
    /// "id" is the column btnOK_Click reads.
    /// </summary>
    public string DetailField
    {
      get
      {
        return "nazev";
      }
    }

    public string DisplayField
    {
      get
      {
        return "nazev";
      }
    }

    public string KeyField
    {
      get
      {
        return "id";
      }
    }
		#endregion

		#region Members of ICatchResult
    public string[] DataSetNames
    {
      get
      {
        return null;
      }
    }

    public string[] PublicNames
    {
      get
      {
        return null;
      }
    }
		#endregion

		#region Members of ISerializable

    public string GuidProXML
    {
      get
      {
        return null;
      }
    }
		#endregion

		#region Members of IWhereAbleControl

    private string[] povoleneOperatory = null;
    public string[] PovoleneOperatory
    {
      get
      {
        return povoleneOperatory;
      }
      set
      {
        povoleneOperatory = value;
      }
    }


    private string prednastavitOperator = null;
    public string PrednastavitOperator
    {
      get
      {
        return prednastavitOperator;
      }
      set
      {
        prednastavitOperator = value;
      }
    }


    private string hodnotaKPredvyplneni;
    /// <summary>
    /// hodnota, jejiz klic se pouzije pro prenastaveni ciselniku pri editaci... pri vyberu se tato hodnota prenastavi podle stisknuteho tlacitka...
    /// </summary>
    public string HodnotaKPredvyplneni
    {
      get
      {
        return hodnotaKPredvyplneni;
      }
      set
      {
        hodnotaKPredvyplneni = value;
      }
    }

		#endregion

    /// <summary>
    /// Chooses which image indices enable OK in the sync handler and which flags
    /// updateAdditionalParms sends. The field default is replaced by the value the constructor
    /// receives.
    /// </summary>
    public enum JakyKartyVracetEnum {Vsechny, JenNeurcKZANeZrus, JenNezrus, VratitKartyoPrichodu};
    private JakyKartyVracetEnum jakyKartyVracet = JakyKartyVracetEnum.JenNeurcKZANeZrus;
    /// <summary>
    /// Selected id. It stays empty until OK picks a node, and cancel or OK without a selection
    /// reset it to empty.
    /// </summary>
    private string cUsKarta_id = "";


    /// <summary>
    /// Shorthand for the mode Vsechny with the given warehouse id.
    /// </summary>
    public frmUsKartaBrowse(string cUsSklad_id)
        : this(cUsSklad_id, JakyKartyVracetEnum.Vsechny)
    {
    }

    /// <summary>
    /// Name of the database object the tree is loaded from. It is called from the constructor, so
    /// an override runs before the subclass constructor body.
    /// </summary>
    protected virtual string getDbObjectName()
    {
        return "cUsSkladoveKartyTreeView";
    }

    /// <summary>
    /// Writes two 0/1 flags from jakyKartyVracet into the load parameters: JenNezrus gives
    /// jenNezrusene 1 and jenNeurcKZANeZruseni 0, JenNeurcKZANeZrus gives the reverse, and Vsechny
    /// and VratitKartyoPrichodu give 0 for both. ObjektProLoad must already be set.
    /// </summary>
    protected virtual void updateAdditionalParms()
    {
        Hashtable ht = avTreeViewSCudly.ObjektProLoad.AdditionalParms;
        int jenNezrus = jakyKartyVracet == JakyKartyVracetEnum.JenNezrus ? 1 : 0;
        int jenNeurcKZANeZrus = jakyKartyVracet == JakyKartyVracetEnum.JenNeurcKZANeZrus ? 1 : 0;

        // Existing keys are overwritten in place because Hashtable.Add throws on a duplicate key;
        // this lets the JakyKartyVracet setter call the method again.
        if (ht.Contains("jenNezrusene"))
            ht["jenNezrusene"] = jenNezrus;
        else
            ht.Add("jenNezrusene", jenNezrus);

        if (ht.Contains("jenNeurcKZANeZruseni"))
            ht["jenNeurcKZANeZruseni"] = jenNeurcKZANeZrus;
        else
            ht.Add("jenNeurcKZANeZruseni", jenNeurcKZANeZrus);
    }

    public frmUsKartaBrowse(string cUsSklad_id, JakyKartyVracetEnum jakyKartyVracet)
        : base()
    {
      // Stored before anything reads it, because updateAdditionalParms below depends on it.
      this.jakyKartyVracet = jakyKartyVracet;
      InitializeComponent();
      
      DataProSeznam data = new DataProSeznam(getDbObjectName(), Session.Current.ID);

      Hashtable ht = new Hashtable();
      // A null or empty warehouse id sends no cUsSklad_id parameter.
      if (cUsSklad_id != null && cUsSklad_id != "")
        ht.Add("cUsSklad_id", cUsSklad_id);
      if (vcetneNeprANeplSkladu)
        ht.Add("vcetneNeprANeplSkladu", 1);

      data.AdditionalParms = ht;

      // The load object must be attached before updateAdditionalParms, which reads its
      // AdditionalParms.
      avTreeViewSCudly.ObjektProLoad = data;
      updateAdditionalParms();
      avTreeViewSCudly.IDParentIdentifier = "IDNadraz";
      avTreeViewSCudly.IDText = "nazev";
      // The base picture and the nine added images are registered before Requery. Each row's
      // imgIndex picks the node image, and the OK rules compare against those same indices, so the
      // image order and the rules must stay consistent.
      avTreeViewSCudly.Picture = @"\Images\ucetni_sklad\skladove_karty.ico";
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\sklady.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\hlavni_cleneni.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\cleneni_skladu.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\sklady_n.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\hlavni_cleneni_n.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\cleneni_skladu_n.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\skladove_karty.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\skladove_karty_n.ico");
      avTreeViewSCudly.AddImage(@"\Images\ucetni_sklad\skladove_karty_z.ico");
      avTreeViewSCudly.ImageIndexField = "imgIndex";
      avTreeViewSCudly.SelectedImageIndexField = "imgIndex";

      // First load of the tree; the sync handler is attached only after it.
      avTreeViewSCudly.Requery();
      avTreeViewSCudly.SynchronizeEvent += new SynchronizeDelegate(avTreeViewSCudly_SynchronizeEvent);

      btnOK.Click += new EventHandler(btnOK_Click);
      btnZrus.Click += new EventHandler(btnZrus_Click);
      NadpisNadForm = "Skladové karty";
      btnOK.Enabled = false;
      AvMenuItem[] ami = new AvMenuItem[4];
      ami[0] = new AvMenuItem("Rozbalit větev", new EventHandler(rozbalit));
      ami[0].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+@"\Images\univerzalni\rozbalit_2.ico",16);

      ami[1] = new AvMenuItem("Rozbalit vše", new EventHandler(rozbalitVse)); 
      ami[1].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+@"\Images\univerzalni\rozbalit_vse_2.ico",16);

      ami[2] = new AvMenuItem("Zabalit větev", new EventHandler(zabalit));
      ami[2].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+@"\Images\univerzalni\zabalit_2.ico",16);

      ami[3] = new AvMenuItem("Zabalit vše", new EventHandler(zabalitVse));
      ami[3].Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath()+@"\Images\univerzalni\zabalit_vse_2.ico",16);

      AvContextMenu autaContextMenu = new AvContextMenu(ami);
      this.ContextMenuStrip = (ContextMenuStrip)autaContextMenu;

      // Expands the whole tree when at least one root was loaded.
      if (avTreeViewSCudly.TreeView.GetNodeCount(false) > 0)
      {
          avTreeViewSCudly.TreeView.ExpandAll();
      }
    }

    /// <summary>
    /// Reloads with the current parameters and expands every node.
    /// </summary>
    public void Requery()
    {
        avTreeViewSCudly.Requery();
        avTreeViewSCudly.TreeView.ExpandAll();
    }

    /// <summary>
    /// Raises AfterValueChange before anything else, then recomputes OK and the menu items from
    /// scratch.
    /// </summary>
    protected virtual void avTreeViewSCudly_SynchronizeEvent(string uid, DataRow dr)
    {
      if (afterValueChange != null)
          afterValueChange(this, new EventArgs());
      btnOK.Enabled = false;

      if (avTreeViewSCudly.TreeView.GetNodeCount(true) != 0)
      {
          if (this.ContextMenu != null)
          {
              if (this.ContextMenu.MenuItems[0] != null)
                  this.ContextMenu.MenuItems[0].Enabled = true;
              if (this.ContextMenu.MenuItems[1] != null)
                  this.ContextMenu.MenuItems[1].Enabled = true;
              if (this.ContextMenu.MenuItems[2] != null)
                  this.ContextMenu.MenuItems[2].Enabled = true;
              if (this.ContextMenu.MenuItems[3] != null)
                  this.ContextMenu.MenuItems[3].Enabled = true;
          }
      }
      else
      {
          if (this.ContextMenu != null)
          {
              if (this.ContextMenu.MenuItems[0] != null)
                  this.ContextMenu.MenuItems[0].Enabled = false;
              if (this.ContextMenu.MenuItems[1] != null)
                  this.ContextMenu.MenuItems[1].Enabled = false;
              if (this.ContextMenu.MenuItems[2] != null)
                  this.ContextMenu.MenuItems[2].Enabled = false;
              if (this.ContextMenu.MenuItems[3] != null)
                  this.ContextMenu.MenuItems[3].Enabled = false;
          }
      }

      // OK rule by mode: JenNeurcKZANeZrus accepts only index 7, JenNezrus accepts 7 or 8, and the
      // default branch (Vsechny, VratitKartyoPrichodu) accepts any index above 6. For example, 9
      // passes only in the default branch.
      if (avTreeViewSCudly.TreeView.SelectedNode != null)
      {
        switch(jakyKartyVracet)
        {
          case JakyKartyVracetEnum.JenNeurcKZANeZrus:
            if(avTreeViewSCudly.TreeView.SelectedNode.ImageIndex == 7)
              btnOK.Enabled = true;
            break;
          case JakyKartyVracetEnum.JenNezrus:
            if(avTreeViewSCudly.TreeView.SelectedNode.ImageIndex == 7 || avTreeViewSCudly.TreeView.SelectedNode.ImageIndex == 8)
              btnOK.Enabled = true;
            break;
          default:
            if(avTreeViewSCudly.TreeView.SelectedNode.ImageIndex > 6)
                btnOK.Enabled = true;
            break;
        }
      }
    }

    private bool vcetneNeprANeplSkladu = false;

    /// <summary>
    /// Pokud se zde nastavi true, pusti do stromu i neprijemkovany a neplacivy sklady
    /// </summary>
    public bool VcetneNeprANeplSkladu
    {
      get
      {
        return vcetneNeprANeplSkladu;
      }
      set
      {
        vcetneNeprANeplSkladu = value;
        // Sets the flag to 1 or removes the key entirely, then reloads so the tree reflects the
        // change at once.
        Hashtable ht = avTreeViewSCudly.ObjektProLoad.AdditionalParms;
        if (vcetneNeprANeplSkladu)
          ht["vcetneNeprANeplSkladu"] = 1;
        else
          ht.Remove("vcetneNeprANeplSkladu");
        Requery();
      }
    }


    public JakyKartyVracetEnum JakyKartyVracet
    {
      get
      {
        return jakyKartyVracet;
      }
      set
      {
        // Only rewrites the load flags. Unlike VcetneNeprANeplSkladu it does not reload, so the
        // tree changes on the next Requery, while the OK rule applies from the next sync.
        jakyKartyVracet = value;
        updateAdditionalParms();
      }
    }

    private void rozbalit(object sender, EventArgs e)
    {
        if (avTreeViewSCudly.TreeView.SelectedNode != null)
            avTreeViewSCudly.TreeView.SelectedNode.ExpandAll();
    }
    private void rozbalitVse(object sender, EventArgs e)
    {
        for (int i = 0; i < avTreeViewSCudly.TreeView.GetNodeCount(false); i++) 
            avTreeViewSCudly.TreeView.Nodes[i].ExpandAll();
    }
    private void zabalit(object sender, EventArgs e)
    {
        if (avTreeViewSCudly.TreeView.SelectedNode != null)
            avTreeViewSCudly.TreeView.SelectedNode.Collapse();
    }
    private void zabalitVse(object sender, EventArgs e)
    {
        for (int i = 0; i < avTreeViewSCudly.TreeView.GetNodeCount(false); i++) 
            avTreeViewSCudly.TreeView.Nodes[i].Collapse();
    }
		
		protected override void Dispose( bool disposing )
		{
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
		}

    private void btnZrus_Click(object sender, EventArgs e)
    {
      cUsKarta_id = "";
    }

    /// <summary>
    /// Reads the "id" column of the current data row, or stores an empty string when nothing is
    /// selected, then closes the hosting form. The method is virtual, and the delegate wired in the
    /// constructor calls the override.
    /// </summary>
    protected virtual void btnOK_Click(object sender, EventArgs e)
    {
      if(avTreeViewSCudly.TreeView.SelectedNode != null)
        cUsKarta_id = avTreeViewSCudly.TreeView.CurrentDataRow["id"].ToString();
      else 
        cUsKarta_id = "";

      this.Thisform.Close();
    }

    public string CUsKarta_id
    {
      get
      {
        return cUsKarta_id;
      }
    }

    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Protected so that subclasses can reach the tree and its load object.
    /// </summary>
    protected CYVETO.WinControls.Agendy.AvTreeViewSCudly avTreeViewSCudly;
    private void InitializeComponent()
    {
      this.avTreeViewSCudly = new CYVETO.WinControls.Agendy.AvTreeViewSCudly();
      this.HorniPanel.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(72, 9);
      this.btnOK.Name = "btnOK";
      // 
      // btnZrus
      // 
      this.btnZrus.Location = new System.Drawing.Point(152, 9);
      this.btnZrus.Name = "btnZrus";
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 260);
      this.DolniPanel.Name = "DolniPanel";
      this.DolniPanel.Size = new System.Drawing.Size(300, 40);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Controls.Add(this.avTreeViewSCudly);
      this.HorniPanel.Name = "HorniPanel";
      this.HorniPanel.Size = new System.Drawing.Size(300, 260);
      // 
      // avTreeViewSCudly
      // 
      this.avTreeViewSCudly.BLock = false;
      this.avTreeViewSCudly.Dock = System.Windows.Forms.DockStyle.Fill;
      this.avTreeViewSCudly.IDIdentifier = "id";
      this.avTreeViewSCudly.IDParentIdentifier = null;
      this.avTreeViewSCudly.IDText = null;
      this.avTreeViewSCudly.ImageIndexField = null;
      this.avTreeViewSCudly.Location = new System.Drawing.Point(0, 0);
      this.avTreeViewSCudly.Name = "avTreeViewSCudly";
      this.avTreeViewSCudly.ObjektProLoad = null;
      this.avTreeViewSCudly.ObjektProSynchronizaci = null;
      this.avTreeViewSCudly.Picture = null;
      this.avTreeViewSCudly.SelectedImageIndexField = null;
      this.avTreeViewSCudly.SelectedPicture = null;
      this.avTreeViewSCudly.Size = new System.Drawing.Size(300, 260);
      this.avTreeViewSCudly.TabIndex = 0;
      this.avTreeViewSCudly.UID = null;
      // 
      // frmUsKartaBrowse
      // 
      this.Name = "frmUsKartaBrowse";
      this.Size = new System.Drawing.Size(300, 300);
      this.HorniPanel.ResumeLayout(false);

    }
	}
}
