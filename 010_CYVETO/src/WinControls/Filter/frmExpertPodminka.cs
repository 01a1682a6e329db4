/*
 * Dialog where the user picks a column from the Kriteria table and then enters a condition for it
 * in an editor that is swapped in for each column. A caller fills Kriteria, sets Pform and
 * ObjectForHistTable, and then calls RefreshCiselnik. Choosing a column makes pforrm supply the
 * editor that replaces textBoxWhere. On OK the condition is built once with the column key into
 * RetDb and once with its display text into Ret.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraEditors.Repository;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Filter {
	/// <summary>
	/// Summary description for frmExpertPodminka.
	/// </summary>
	public class frmExpertPodminka : frmOkZrus
	{
      
      /// <summary>
      /// Control pro filtraci
      /// </summary>
      public  System.Windows.Forms.Control textBoxWhere;
		private CYVETO.WinControls.Custom.AvCiselnik avCiselnik;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;
		/// <summary>
		/// Each row holds an Int32 index, a db key and a text; the picker uses db as its key and
		/// text for display, and the key-change handler reads index.
		/// </summary>
		public System.Data.DataTable Kriteria;

    private frmFilterProGrid pforrm;
    /// <summary>
    /// This must be set before any column is chosen, because the key-change handler calls into it
    /// with no null check.
    /// </summary>
    public frmFilterProGrid Pform{set{pforrm=value;}}

    /// <summary>
    /// Navratova hodnota
    /// </summary>
    public string Ret = "";
    /// <summary>
    /// Navratova hodnota Sloupec pro filtraci DB
    /// </summary>
    public string RetDb = "";
    /// <summary>
    /// Navratova hodnota Sloupec pro filtraci
    /// </summary>
    public string RetCol = "";

    public frmExpertPodminka()
		{
			// Required designer support
			InitializeComponent();
			Kriteria = new DataTable();
			Kriteria.Columns.Add("index", Type.GetType("System.Int32"));
			Kriteria.Columns.Add("db", Type.GetType("System.String"));
			Kriteria.Columns.Add("text", Type.GetType("System.String"));
			avCiselnik.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(avCiselnik_AfterKeyChangeEvent);
		}
    /// <summary>
    /// Zaplni ciselmik
    /// </summary>
    public void RefreshCiselnik() 
    {
      // Call this after Kriteria is filled, since the view reads its rows from that table.
      DataView ds = new DataView(Kriteria);
      this.avCiselnik.LoadSeznam(ds);
      this.avCiselnik.KeyField = "db";
      this.avCiselnik.DisplayField = "text";
      this.avCiselnik.DetailField = "text";
      this.avCiselnik.AddPopupColumn("text","Kriterium",90);
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
    
      if (disposing)
      {
      
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    public void Nacti(DataRow dr)
    {
      // body must hold at least three '|'-separated parts: for "x|a>1|col", "a>1" is handed to the
      // editor and "col" becomes the column key.
      string[] items=dr["body"].ToString().Split('|');
      string db=items[2];
      string dis="";
      foreach(DataRow r in Kriteria.Rows)
      {
        // The first row whose db equals the key supplies the display text; with no match the text
        // stays empty.
        if(r["db"].ToString()==db)
        {
          dis=r["text"].ToString();
          break;
        }
      }
      // textBoxWhere must already hold a control that implements IWhereAbleControl, or the cast
      // after these lines throws.
      avCiselnik.Key=db;
      avCiselnik.Display=dis;
      ((IWhereAbleControl)textBoxWhere).RozeberVyraz(dr["body"].ToString().Split('|')[1]);
    }

    public void NahradControl()
    { 
    }

    protected override void btnOK_Click(object sender, EventArgs e)
    {
        base.btnOK_Click (sender, e);
        // Results are written only when CheckControl passes; otherwise Ret, RetDb and RetCol keep
        // their earlier values, which are empty on a fresh form.
        if (this.CheckControl() )
        {
        ((IWhereAbleControl)textBoxWhere).UID=avCiselnik.Key;
          // Switching UID between the key and the display text lets the same editor produce both
          // expressions.
          RetDb=((IWhereAbleControl)textBoxWhere).VratVyrazWhere(false);
        ((IWhereAbleControl)textBoxWhere).UID=avCiselnik.Display;
        Ret=((IWhereAbleControl)textBoxWhere).VratVyrazWhere(false);
        RetCol=this.avCiselnik.Key;
        }
    }

    private string objectForHistTable;

    public string ObjectForHistTable
    {
      get{return objectForHistTable;}
      set{objectForHistTable=value;}
    }
    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.avCiselnik = new CYVETO.WinControls.Custom.AvCiselnik();
      this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
      this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
      this.DolniPanel.SuspendLayout();
      this.HorniPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.Location = new System.Drawing.Point(190, 9);
      this.btnOK.Name = "btnOK";
      // 
      // btnZrus
      // 
      this.btnZrus.Location = new System.Drawing.Point(270, 9);
      this.btnZrus.Name = "btnZrus";
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 80);
      this.DolniPanel.Name = "DolniPanel";
      this.DolniPanel.Size = new System.Drawing.Size(536, 40);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Controls.Add(this.avLabel2);
      this.HorniPanel.Controls.Add(this.avLabel1);
      this.HorniPanel.Controls.Add(this.avCiselnik);
      this.HorniPanel.Name = "HorniPanel";
      this.HorniPanel.Size = new System.Drawing.Size(536, 80);
      // 
      // avCiselnik
      // 
      this.avCiselnik.Display = "";
      this.avCiselnik.FillText = true;
      this.avCiselnik.JsemVeFiltru = false;
      this.avCiselnik.Location = new System.Drawing.Point(72, 12);
      this.avCiselnik.ModAddParams = false;
      this.avCiselnik.Name = "avCiselnik";
      this.avCiselnik.NenastavovatNahodnouHodnotu = false;
      this.avCiselnik.ObjektVyplneneHodnoty = null;
      this.avCiselnik.PictureBoxProNevyplneny = null;
      this.avCiselnik.PolozkaContextMenu = null;
      this.avCiselnik.Povinne = true;
      this.avCiselnik.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
      this.avCiselnik.Size = new System.Drawing.Size(436, 20);
      this.avCiselnik.TabIndex = 1;
      this.avCiselnik.VsechnyVyrazy = false;
      this.avCiselnik.WHEre = null;
      // 
      // avLabel1
      // 
      this.avLabel1.Location = new System.Drawing.Point(12, 16);
      this.avLabel1.Name = "avLabel1";
      this.avLabel1.Size = new System.Drawing.Size(45, 16);
      this.avLabel1.TabIndex = 2;
      this.avLabel1.Text = "Sloupec";
      // 
      // avLabel2
      // 
      this.avLabel2.Location = new System.Drawing.Point(12, 44);
      this.avLabel2.Name = "avLabel2";
      this.avLabel2.Size = new System.Drawing.Size(55, 16);
      this.avLabel2.TabIndex = 3;
      this.avLabel2.Text = "Podmínka";
      // 
      // frmExpertPodminka
      // 
      this.NadpisNadForm = "Definice podmínky";
      this.Name = "frmExpertPodminka";
      this.Size = new System.Drawing.Size(536, 120);
      this.TopMost = true;
      this.DolniPanel.ResumeLayout(false);
      this.HorniPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private void avCiselnik_AfterKeyChangeEvent(object sender, string newKey)
    {
 
      // CurrentDataRow is the Kriteria row just chosen, and its index tells pforrm which control
      // to build.
      Int32 index=System.Convert.ToInt32(avCiselnik.CurrentDataRow["index"]);
      
      Control ctrl=pforrm.VratControlkuProFilter(index,objectForHistTable);
      
      // The old editor is removed before the new one takes its slot at x 72, aligned with the
      // picker and matching its width of 436.
      HorniPanel.Controls.Remove(textBoxWhere);
      textBoxWhere=ctrl;
      textBoxWhere.Location = new System.Drawing.Point(72, 40);
      textBoxWhere.Name = "textBoxWhere";
      textBoxWhere.Size = new System.Drawing.Size(436, 21);
      textBoxWhere.TabIndex = 0;
      HorniPanel.Controls.Add(textBoxWhere);
      textBoxWhere.Refresh();
      this.ReadLookups();
       
    }
  }

}
