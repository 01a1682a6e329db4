/*
 * Form base for sub-action agendas. After loading a row, it checks whether the related action is
 * locked and reflects that in ProjektZamcen and the form heading.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.EDS.Akce;

namespace CYVETO.EDS.Base
{
    public class frmIsprofinPodAkceUPBase : frmIsprofinUPBase /*Upravitelna prac plocha*/
    {
        #region Konstuktory

        public frmIsprofinPodAkceUPBase(AgendaIsprofinBase Agenda)
            : base(Agenda)
        {
        }
        public frmIsprofinPodAkceUPBase()
            : base()
        {
        }

        #endregion

        /// <summary>
        /// The lock flag is reset before base loading so a previous row's lock does not carry over;
        /// the check runs only on editable forms.
        /// </summary>
        public override void Nacti(DataRow dr)
        {
            this.ProjektZamcen = false;
            base.Nacti(dr);
            
            if (!this.ReadOnly)
            {
                string stavZamku;
                // With a row, its akce_ID is checked; without one, the agenda's action ID is used,
                // or a fixed message when that ID is empty.
                if (dr != null)
                    stavZamku = cZamek.JeZamceno(dr["akce_ID"].ToString());
                else
                    if (this.iAgenda.is_Akce_ID == "")
                        stavZamku = " V soupisech nelze přidávat";
                    else
                        stavZamku = cZamek.JeZamceno(this.iAgenda.is_Akce_ID);

                // Any non-empty state not starting with ~~ counts as locked, including the fixed
                // message; the text is appended to the heading either way.
                if (!stavZamku.StartsWith("~~") && stavZamku.Length > 0)
                {
                    this.ProjektZamcen = true;
                }
                this.NadpisNadForm += stavZamku;

                // An existing row with no agenda action ID hides save-and-add and relabels the
                // button as plain save.
                if (dr != null && this.iAgenda.is_Akce_ID == "")
                {
                    this.btnUloz.ItemUlozAPridej.Visible = false;
                    this.btnUloz.ItemUlozAPridej.Text = "Uložit";
                }
            }
        }
    }
}
