/*
 * A tool strip separator subclass that adds nothing to the base type.
 */
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic;

public class AvToolStripSeparator : ToolStripSeparator
{
}
