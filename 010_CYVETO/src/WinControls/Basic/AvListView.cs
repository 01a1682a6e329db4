/*
 * A list view that adds a developer tooltip text kept in a plain field. The property is hidden
 * from the property grid and from designer serialization. The text changes nothing in how this
 * list view behaves.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Basic;

[MDAName("CYVETOBasic:CYVETOListView")]
public class AvListView : ListView, IDeveloperToolTip
{
    /// <summary>
    /// Nemělo by se obvykle používat - je to pro DeveloperToolTip
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public string TextProDeveloperToolTip
    {
        get { return textProDeveloperToolTip; }
        set { textProDeveloperToolTip = value; }
    }
    private string textProDeveloperToolTip;

    public AvListView() : base()
    {
    }
}
