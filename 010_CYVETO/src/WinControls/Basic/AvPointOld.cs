/*
 * A button fixed to a three-dot caption and a 22 by 20 size.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CYVETO.WinControls.Basic;

public class AvPointOld : AvButton
{

    public AvPointOld()
    {
        Text = "···";
        Size = new Size(22, 20);
    }
}
