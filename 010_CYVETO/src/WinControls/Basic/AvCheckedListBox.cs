/*
 * A checked list box that stores two extra strings, a developer tooltip text and a UID. Its own
 * code only keeps these values. Any effect they have comes from other code that reads them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Basic;

[MDAName("CYVETOCustom:CYVETOCheckedListBox")]
public class AvCheckedListBox : CheckedListBox, CYVETO.WinControls.Interfaces.IDeveloperToolTip
{
    private string textProDeveloperToolTip;

    /// <summary>
    /// Nemělo by se obvykle používat - je to pro DeveloperToolTip
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TextProDeveloperToolTip
    {
        get { return textProDeveloperToolTip; }
        set { textProDeveloperToolTip = value; }
    }
    private string uid;

    /// <summary>
    /// With DefaultValue(null), the designer writes UID into generated code only once UID holds a
    /// non-null value.
    /// </summary>
    [DefaultValue(null)]//Default uid na null
    public string UID
    {
        get { return uid; }
        set { uid = value; }
    }

    public AvCheckedListBox() : base()
    {
    }
}
