/*
 * Configures a lookup over "cVisVerzeAgenda" keyed by id, showing verze with popis as detail.
 * Callers can narrow it through PouzeAktualni, which VratRowFilter reads. Setup errors are
 * reported through the application message box, but only outside design mode.
 */
using System;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
  [MDAName("CYVETOCiselniky:CiselnikVerze")]
  public class CiselnikVerze : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
    private Boolean pouzeAktualni;

		public CiselnikVerze()
		{
      try
      {
        DisplayWidth = 170;
        KeyField = "id";
        DisplayField = "verze";
        DetailField = "popis";
        IDProCache = "cVisVerzeAgenda";

        AddPopupColumn("verze", "Verze", 50);
        AddPopupColumn("kodProjektu", "Projekt", 50);
        AddPopupColumn("popis", "Popis verze", 300);
        AddPopupColumn("stavVerzeLong", "Stav verze", 100);


        Init("cVisVerzeAgenda");
      }
      catch (Exception e)
      {
        if (!DesignMode)
          CYVETOAplication.MessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
      }
		}

    public Boolean PouzeAktualni
    {
      get
      {
        return pouzeAktualni;
      }
      set
      {
        pouzeAktualni = value;
      }
    }

    public override string VratRowFilter()
    {
      string rowFilter = base.VratRowFilter();
      // An empty or null base filter becomes " 1=1 " so the condition below can always start with
      // " and "; with PouzeAktualni set, the result is " 1=1  and stavVerzeLong <> 'Vyřazená'".
      if (string.IsNullOrEmpty(rowFilter))
        rowFilter += " 1=1 ";

      if (pouzeAktualni)
        rowFilter += string.Format(" and stavVerzeLong <> '{0}'", "Vyřazená");

      return rowFilter;
    }
  }
}
