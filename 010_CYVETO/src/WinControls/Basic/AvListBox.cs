/*
 * A list box that only adds a developer tooltip text. The attributes hide it from the property
 * grid and keep it out of designer-generated code, so only code assigns it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Basic;

[MDAName("CYVETOBasic:CYVETOListBox")]
public class AvListBox : ListBox, CYVETO.WinControls.Interfaces.IDeveloperToolTip
{
    private string textProDeveloperToolTip;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TextProDeveloperToolTip
    {
        get { return textProDeveloperToolTip; }
        set { textProDeveloperToolTip = value; }
    }
    public AvListBox() : base()
    {
    }
}
