/*
 * A tool strip button that carries UID and ParentUID strings plus SkrytyText, the label that
 * AvToolBar.Popisky copies into Text when labels are turned on.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace CYVETO.WinControls.Basic;

public class AvToolBarButton : ToolStripButton
{
    private string uid;
    [DefaultValue(null)]//Default uid na null
    public string UID
    {
        get { return uid; }
        set { uid = value; }
    }

    private string parentUID;
    public string ParentUID
    {
        get { return parentUID; }
        set { parentUID = value; }
    }

    private string skrytyText;
    public string SkrytyText
    {
        get { return skrytyText; }
        set { skrytyText = value; }
    }
}
