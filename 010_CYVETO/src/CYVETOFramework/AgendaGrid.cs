using System;
using XMLSoft;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraGrid.Columns;
using System.Runtime.Remoting.Channels.Http;
using CYVETO.CYVETOFramework.Data;
using CYVETO.WinControls;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;

using CYVETO.Prizpusobeni;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework.BaseRights;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using AvItem = CYVETO.WinControls.Agendy.AvItem;
//Poznamka: Tato agenda v sobe stale jeste obsahuje direktivy "using" pro zdroje, ktere 
//nejsou v implementaci pouzity. Bylo by vhodne je odstranit. Tento mechanismus se pouziva 
//na vsech genereovanych agendach pro upoutani pozornosti programatoru.
namespace CYVETO.CYVETOFramework
{
public class AgendaGrid : AgendaGridBase
{
    //generovaný konstruktor
    public AgendaGrid(PraAgenda.NoInitializeEnum ee) : base(ee) { }  
                   
    //inicializační konstruktor
	public AgendaGrid(IDefiniceAgendy agenda) : base(agenda) {}

	public AgendaGrid(PraAgenda nadAgenda, System.Collections.Hashtable addp, string IDAgendy, string idForXML,
		string nadpisNadAgendou) : base(nadAgenda, addp, IDAgendy, idForXML, nadpisNadAgendou)
	{}


    #region metody sestavení detailu

    /// <summary>
    /// Metoda <c>SestavDetail</c> sestaví objekt detailu pro aktuální agendu
    /// <c>nEdit</c> - tato metoda v sobě obsahuje továrničku (který typ detailu vlastně zobrazit).
    /// V této továrničce je oposat implicitní zobrazení objektu <c>AvDetailTabProAgendu</c> 
    /// metoda již s klíčovým slovem <c>virtual</c>.
    /// </summary>
    /// <returns>Vrací sestavený detail <c>DetailTab</c>.</returns>
    public override object SestavDetailX() {
        // Returns null when no edit form type is defined, or when creation gives no form and no
        // history object is set.
        AvDetailTabProAgendu detail =null;
        //pokud definice formu existuje tak ji vytvořím, předám do detailu
        if (GetTypeOfEditForm() != null)
        {
            AvFormBasedOnUserControl form =(AvFormBasedOnUserControl)AvFormBasedOnUserControl.VytvorFormZTypu(this, GetTypeOfEditForm());
            if (String.IsNullOrEmpty(SQLObjectNameProHistorii))
            {
                if (form != null)
                {
                detail = new AvDetailTabProAgendu(form);
                }
            }
            else
            {
                // With a history object set, the detail is built even if the form is null, and
                // gets a history page.
                detail = new AvDetailTabProAgendu(form,"cHistoryShow",SQLObjectNameProHistorii);
            }

            ((IDataGridProAgendu) Seznam).ObjektProSynchronizaci = detail;
        }
        return detail;
    }
    #endregion

    #region nastavuje přístupá práv

    #region metody

    /// <summary>
    /// Metoda, která nastavuje práva.
    /// </summary>
    public void SetEnableOnMenuItem(AvItem _menItem, bool _enable) {
        this.GridProZobrazeniDat.SetEnableOnMenuItem(_menItem.ID, _enable);
    }
   
    #endregion

    #endregion
}
}
