/*
 * Re-declares Enabled as a virtual new property that passes straight through to the base, so
 * subclasses can override it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic;

public class AvUserControlProPrvky : AvUserControl
{
    [DefaultValue(true)]
    public virtual new bool Enabled
    {
        get
        {
            return base.Enabled;
        }
        set
        {
            base.Enabled = value;
        }
    }
}
