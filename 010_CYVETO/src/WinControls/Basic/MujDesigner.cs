/*
 * A control designer whose Initialize only calls the base, adding no behaviour.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;
namespace CYVETO.WinControls.Basic;

public class MujDesigner : ControlDesigner
{
    public override void Initialize(IComponent comp)
    {
        base.Initialize(comp);
    }
}
