/*
 * Edit form whose upper panel is built from XAML: InitializeComponent converts the markup into
 * controls inside HorniPanel. The constructors do not call it.
 */
using System.Windows.Forms; 

using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.XAMLControls.BasicForms
{
    public class CYVETOBaseEditForm : frmUlozAPridej
    {
        public CYVETOBaseEditForm() : this(null)
        {
        }

        public CYVETOBaseEditForm(PraAgenda agenda) : base(agenda)
        {
            
        }

        /// <summary>
        /// Initialization of form/register control
        /// </summary>
        public void InitializeComponent()
        {
            CYVETO.PseudoTridyXaml.Utils.PrevedXAML2Control(this, HorniPanel);            
        }
    }      
}
