/*
 * Provides a lookup over "cCiselnikPobocka" whose rows can repeat the same id and can be
 * restricted to the key of another lookup. After loading, AfterLoad marks repeated ids with
 * kodCiselniku 0, caches the table and applies the default filter from VratRowFilter. When this
 * control's key changes, the handler registered through CiselnikyKPrenacteni asks every dependent
 * lookup to reload via PrenactiSe. In the other direction, PrenactiSe reacts only to
 * CiselnikZakazka or CiselnikZakazkaSmlouva senders: it rebuilds the filter for their key and then
 * calls NastavKod1 and OdfiltrujDuplicity, in that order, because the second relies on the
 * rowFilter field the first saves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikPobocka.
	/// </summary>
	public class CiselnikPobocka : CYVETO.WinControls.Custom.AvCiselnik, IZavisleCiselniky, AvICiselnik
	{
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Key taken from the triggering lookup in PrenactiSe; while it is null, VratRowFilter limits
    /// the view to rows with kodCiselniku 1.
    /// </summary>
    private string zakazka_id;
    /// <summary>
    /// Comma-separated lists built by VratRowFilter: the ids of rows that name a successor, and the
    /// successor ids they name.
    /// </summary>
    private string nastupci;
    private string predchudci;
    /// <summary>
    /// Filter text shared between methods: VratRowFilter sets it to the cZakazka_id condition,
    /// NastavKod1 overwrites it with the whole current view filter, and OdfiltrujDuplicity wraps
    /// it.
    /// </summary>
    private string rowFilter;
    /// <summary>
    /// Ensures the key-change handler is subscribed only once, however often CiselnikyKPrenacteni
    /// is assigned.
    /// </summary>
    private bool uzSemPriradilUdalost = false;
    private IZavisleCiselniky[] ciselnikyKPrenacteni;

    /// <summary>
    /// Re-entry guard for PrenactiSe: a call arriving while a reload is running returns without
    /// doing anything.
    /// </summary>
    private bool uzSePrenacitam = false;

		public CiselnikPobocka(): this(false)
		{
		}

    public CiselnikPobocka(bool aktual)
    {
			try
			{
				InitializeComponent();

				KeyField = "id";
				DisplayField = "kodPobocky";
				DetailField = "nazev";

        IDProCache = "cPobocka";
				Init("cCiselnikPobocka");
        AddPopupColumn("kodPobocky", "Kód", 80);
				AddPopupColumn("nazev", "Název", 110);
        AddPopupColumn("ico", "IČ", 100);
        AddPopupColumn("dic", "DIČ", 100);
        AddPopupColumn("ucet", "Bank.účet", 100);
        AddPopupColumn("ucetIBAN", "Bank.účet IBAN", 100);
        AddPopupColumn("kodbanky", "Kód banky", 80);
        AddPopupColumn("specSymbol", "Specifický symbol", 100);
        AddPopupColumn("varSymbol", "Variabilní symbol", 100);
        AddPopupColumn("adresa", "Adresa", 120);

        PopisekVisible = true;
			}
			catch (Exception e)
			{
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

    public override string GetIdProAgenduNaCudliku()
    {
      return "OP_PARTNER";
    }
    #region Component Designer generated code
    /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

    protected override void AfterLoad(DataTable table)
    {
      CYVETO.Sys.AvTrace.WriteToTrace("CiselnikPobocka - Begin AfterLoad", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

      // The marker column is added only if the loaded table lacks it; its values then start as
      // DBNull.
      if (table.Columns["kodCiselniku"] == null)
        table.Columns.Add("kodCiselniku", typeof (Int32));

      DataView dw = new DataView(table);
      dw.Sort = "id";

      // A fresh Guid as the starting previous id guarantees that the first row never counts as a
      // repeat.
      String idPredchozi = System.Guid.NewGuid().ToString();
      String idAktualni;
      // With the view sorted by id, repeats are adjacent; for example, ids 5, 5, 7 leave the first
      // 5 and the 7 untouched and set the second 5's kodCiselniku to 0.
      foreach (DataRowView dr in dw)
      {
        idAktualni = dr["id"].ToString();
        //pokud se nemění ID a nezpracovávám používaný záznam, pak ho schovám. Změna ID tedy znamená zpracování nového záznamu
        if (idPredchozi == idAktualni)
          if (dr["kodCiselniku"].ToString() != "0")
            dr["kodCiselniku"] = 0;

        //tohle musí být OBLIGATORNÍ!
        idPredchozi = idAktualni;
      }

      // The processed view becomes the current data and its table is stored in the cache before
      // the default filter is applied.
      CurrentDataView = dw;
      SetCacheNew(CurrentDataView.Table);

      nastavVychoziFiltr();

      CYVETO.Sys.AvTrace.WriteToTrace("CiselnikPobocka - End AfterLoad", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
    }

    private void nastavVychoziFiltr()
    {
      CurrentDataView.RowFilter = VratRowFilter();
    }

    /// <summary>
    /// Runs only while the control is enabled; each dependent receives this control as the sender
    /// so it can read the new key.
    /// </summary>
    private void this_AfterKeyChangeEvent(object sender, string newKey)
    {
      if (Enabled)
      {
        if (ciselnikyKPrenacteni != null)
        {
          foreach (IZavisleCiselniky ic in ciselnikyKPrenacteni)
          {
            ic.PrenactiSe(this);
          }
        }
      }
    }

    public IZavisleCiselniky[] CiselnikyKPrenacteni
    {
      get
      {
        return ciselnikyKPrenacteni;
      }
      set
      {
        ciselnikyKPrenacteni = value;
        // The handler is attached on the first non-null assignment only; assigning null later
        // leaves it attached, and the handler then skips the loop because the array is null.
        if (value != null && !uzSemPriradilUdalost)
        {
          uzSemPriradilUdalost = true;
          AfterKeyChangeEvent += new KeyChangeEventHandler(this_AfterKeyChangeEvent);
        }
      }
    }

    public void PrenactiSe(IZavisleCiselniky zavislak)
    {
      if (Enabled && !uzSePrenacitam)
      {
        this.uzSePrenacitam = true;
        // Only these two lookup types drive the filter; calls from any other sender return without
        // changes.
        if (zavislak is CiselnikZakazka || zavislak is CiselnikZakazkaSmlouva)
        {
          zakazka_id = ((AvCiselnik)zavislak).Key;

          CurrentDataView.RowFilter = VratRowFilter();
          // If the key matches no rows, the whole filter is replaced by kodCiselniku = '1', the
          // same marker used when no key is set.
          if (CurrentDataView.ToTable().Rows.Count == 0)
            CurrentDataView.RowFilter = "kodCiselniku = '1'";

          NastavKod1();
          OdfiltrujDuplicity();
        }
        this.uzSePrenacitam = false;
      }
    }

    public override string VratRowFilter()
    {
      // The three fields are cleared first so lists from an earlier call never carry into this
      // one.
      rowFilter = null;
      nastupci = null;
      predchudci = null;

      string filterCelkem;
      filterCelkem = base.VratRowFilter();

      if (filterCelkem != "")
        filterCelkem += " AND ";

      if (zakazka_id != null)
      {
        rowFilter = "cZakazka_id = '" + zakazka_id + "' ";
        // Successor data is read from a copy of the table filtered by the key, so the current
        // view's own filter and sort are not touched.
        DataView temp = new DataView(this.CurrentDataView.Table.Copy(), rowFilter, null, DataViewRowState.CurrentRows);

        if (temp.Count > 0)
        {
          foreach (DataRowView dr in temp)
          {
            // Only rows that name a successor contribute: their id goes to predchudci and their
            // successor id to nastupci, e.g. row id 1 with nastupce 2 gives "1" and "2".
            if (dr["nastupce"].ToString() != null && dr["nastupce"].ToString() != "")
            {
              predchudci += predchudci != null ? "," + dr["id"].ToString() : dr["id"].ToString();
              nastupci += nastupci != null ? "," + dr["nastupce"].ToString() : dr["nastupce"].ToString();
            }
          }
        }

        filterCelkem += rowFilter;
        if (predchudci != null && predchudci != "")
        {

          // Each predecessor is excluded; the first opens a parenthesis and later ones are joined
          // with AND, because the opening text already contains " id <>". Quotes are stripped from
          // ids so they cannot end the literal.
          string[] predchudciPole = predchudci.Split(',');
          filterCelkem += " AND ";
          foreach (string s in predchudciPole)
          {
            if (filterCelkem.IndexOf(" id <>") > -1)
              filterCelkem += string.Format(" AND id <> '{0}' ", s.Replace("'", ""));
            else
              filterCelkem += string.Format(" ( id <> '{0}' ", s.Replace("'", ""));
          }
          filterCelkem += " )";
        }

        // Successors are appended after OR; with key 7, an empty base filter and the row above,
        // the text so far is "cZakazka_id = '7'  AND  ( id <> '1'  ) OR  ( id = '2'  )". Since AND
        // binds tighter than OR in DataView expressions, successor rows match whatever their
        // cZakazka_id.
        if (nastupci != null && nastupci != "")
        {
          string[] nastupciPole = nastupci.Split(',');
          filterCelkem += " OR ";
          foreach (string s in nastupciPole)
          {
            if (filterCelkem.IndexOf(" id =") > -1)
              filterCelkem += string.Format(" OR id = '{0}' ", s.Replace("'", ""));
            else
              filterCelkem += string.Format(" ( id = '{0}' ", s.Replace("'", ""));
          }
          filterCelkem += " )";
        }

        if (temp.Count == 0 && (nastupci == null || nastupci == ""))
        {
          filterCelkem = filterCelkem + " and " + rowFilter;
        }
      }
      else
        filterCelkem += "kodCiselniku = '1'";

      // Outside filter mode (JsemVeFiltru false), rows that have a successor and rows whose
      // jednorazovy is not 'N' are hidden; in filter mode they stay visible.
      if (!JsemVeFiltru)
        filterCelkem += " and nastupce is null ";

			if(!JsemVeFiltru)
			{
				if(filterCelkem != "")
					filterCelkem += " and jednorazovy='N' ";
				else
					filterCelkem += "jednorazovy='N' ";
			}

      return filterCelkem;

    }


    private void NastavKod1()
    {
      if (CurrentDataView != null && zakazka_id != null)
      {
        // The full current filter is saved here; OdfiltrujDuplicity later wraps it, so this method
        // must run first.
        rowFilter = CurrentDataView.RowFilter;

        bool bylRowFilterKodCiselniku = false;
        // The kodCiselniku = '1' term is temporarily swapped for the always-true 66=66. This keeps
        // rows marked 0 in the view, and setting values to 0 cannot drop rows from the view while
        // it is being enumerated. The term is restored after the loop.
        if (CurrentDataView.RowFilter.IndexOf("kodCiselniku = '1'") != -1)
        {
          bylRowFilterKodCiselniku = true;
          CurrentDataView.RowFilter = CurrentDataView.RowFilter.Replace("kodCiselniku = '1'", "66=66");
        }

        String idPredchozi = System.Guid.NewGuid().ToString();
        String idAktualni;

        foreach (DataRowView dr in CurrentDataView)
        {
          idAktualni = dr["id"].ToString();
          //pokud se nemění ID a nezpracovávám používaný záznam, pak ho schovám. Změna ID tedy znamená zpracování nového záznamu
          if (idPredchozi == idAktualni)
            if (dr["kodCiselniku"].ToString() != "0")
              dr["kodCiselniku"] = 0;

          //tohle musí být OBLIGATORNÍ!
          idPredchozi = idAktualni;
        }

        if (bylRowFilterKodCiselniku)
          CurrentDataView.RowFilter = CurrentDataView.RowFilter.Replace("66=66", "kodCiselniku = '1'");
        // AcceptChanges commits the marker edits so the rows no longer count as modified.
        CurrentDataView.Table.AcceptChanges();
      }
    }

    private void OdfiltrujDuplicity()
    {
      if (CurrentDataView == null || this.zakazka_id == null)
      {
        return;
      }

      // Re-sorting by kodPobocky makes equal codes adjacent; the first row of each code gets 1 and
      // later ones 0, e.g. codes A, A, B become 1, 0, 1.
      CurrentDataView.Sort = "kodPobocky";
      String idPredchozi = System.Guid.NewGuid().ToString();
      foreach (DataRowView dr in CurrentDataView)
      {
        if (idPredchozi != dr["kodPobocky"].ToString())
          dr["kodCiselniku"] = 1;
        else
          dr["kodCiselniku"] = 0;
        idPredchozi = dr["kodPobocky"].ToString();
      }

      CurrentDataView.Table.AcceptChanges();

      // The saved filter is kept and combined with the new marker, so only one row per kodPobocky
      // remains visible.
      CurrentDataView.RowFilter = "(" + rowFilter + ") AND kodCiselniku = '1'";
    }
    #endregion

    private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
		}
	}
}
