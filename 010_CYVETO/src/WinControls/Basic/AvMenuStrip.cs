/*
 * A menu strip that exposes Items as MenuItems and adds an Add method that inserts at an index,
 * matching AvMenuItem's members.
 */
using System.Windows.Forms;
namespace CYVETO.WinControls.Basic
{
    public class AvMenuStrip : MenuStrip
    {
        public ToolStripItemCollection MenuItems
        {
            get
            {
                return base.Items;
            }
        }

        public void Add(int index, ToolStripItem item)
        {
            Items.Insert(index, item);
        }
    }


}
