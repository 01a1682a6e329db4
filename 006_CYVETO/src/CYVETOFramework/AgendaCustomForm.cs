/*
 * Builds an agenda window whose list area is an edit form taken from the base class or, when the
 * base class returns none, an empty panel created by reflection from one of two control
 * assemblies. The constructor that takes an agenda definition fills the list, heading and menu
 * only when LzeSpustitAgendu allows it. The other constructor just passes its argument on to the
 * base.
 */
#region Using directives
using System.Windows.Forms;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.Interfaces;
#endregion

namespace CYVETO.CYVETOFramework
{
    public class AgendaCustomForm : PraAgenda
    {
        public AgendaCustomForm(NoInitializeEnum ee)
            : base(ee)
        {
        }

        public AgendaCustomForm(IDefiniceAgendy agenda) 
            :base(agenda)
        {
            if (LzeSpustitAgendu())
            {
                initializeAll(agenda);
            }
        }

        void initializeAll(IDefiniceAgendy agenda)
        {
            Seznam = GetEditForm();
            NadpisNadAgendou = agenda.Label;
            AvMenu = GetMenu();
        }

        /// <summary>
        /// When base.GetEditForm returns null, the presence of WinControls.dll in the application
        /// path decides the source: the WinControls panel if the file exists, otherwise the
        /// XAMLControls one. Nacti is then called with two nulls on whichever form results,
        /// including one supplied by the base class.
        /// </summary>
        public override IDetailForm GetEditForm()
        {
            IDetailForm detailForm = base.GetEditForm();
            if (detailForm == null)
            {
                Assembly frw = null;
                if (System.IO.File.Exists(System.IO.Path.Combine(Enviroment.GetAppPath(), "WinControls.dll")))
                {
                    frw = Assembly.Load("WinControls");
                    detailForm = (IDetailForm)frw.CreateInstance("CYVETO.WinControls.Custom.AgendaEmptyPanel");
                }
                else
                {
                    frw = Assembly.Load("XAMLControls");
                    detailForm = (IDetailForm)frw.CreateInstance("CYVETO.XAMLControls.Custom.AgendaEmptyPanel");
                }
            }
            detailForm.Nacti(null, null);
            return detailForm;
        }
    }
}
