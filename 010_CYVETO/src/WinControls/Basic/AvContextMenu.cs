/*
 * A context menu strip that re-raises its Opening event as a Popup event with fresh EventArgs. It
 * can also be built directly from an array of AvMenuItem entries.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic;

public class AvContextMenu : ContextMenuStrip
{
    public AvContextMenu()
        : base()
    {
        this.Opening += new CancelEventHandler(AvMenuItem_DropDownOpening);
    }

    public AvContextMenu(AvMenuItem[] menuItems) : this()
    {
        Items.AddRange(menuItems);
    }

    public ToolStripItemCollection MenuItems
    {
        get
        {
            return Items;
        }
    }

    public event EventHandler Popup;

    private void AvMenuItem_DropDownOpening(object sender, CancelEventArgs e)
    {
        if (Popup != null)
        {
            // The sender is the menu itself, and AvToolBar.menuPopup relies on this when it casts
            // the sender back to AvContextMenu.
            Popup.Invoke(sender, new EventArgs());
        }
    }
}
