/*
 * A menu item that adds UID strings, an old-style Shortcut converted into ShortcutKeys, a Popup
 * event raised from DropDownOpening, and a Visible that keeps its own flag. Every constructor
 * chains to the (text, onClick) one, so each instance subscribes its DropDownOpening handler, and
 * Dispose removes it again. MenuItems and Add expose DropDownItems for building submenus by
 * position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic;

public class AvMenuItem : ToolStripMenuItem
{
    private string probihaAkce;
    /// <summary>
    /// Název akce, která se má v tomto MenuItemu provádět.
    /// </summary>
    public string ProbihaAkce
    {
        get { return probihaAkce; }
        set { probihaAkce = value; }
    }

    private Shortcut shortCut;

    /// <summary>
    /// A value other than None is turned from its enum name into a string that KeysConverter can
    /// parse, and the result goes into ShortcutKeys. Setting None only stores the field, so any
    /// earlier ShortcutKeys stay as they were.
    /// </summary>
    public Shortcut Shortcut
    {
        get
        {
            return shortCut;
        }
        set
        {
            shortCut = value;
            if (Shortcut != System.Windows.Forms.Shortcut.None)
            {
                try
                {
                    string retezec = shortCut.ToString();
                    // Example: Shortcut.CtrlShiftDel gives "CtrlShiftDel", then "Ctrl+Shift+Del",
                    // then "Ctrl+Shift+Delete". A name that already contains Insert or Delete
                    // would grow to Insertert or Deleteete, and the line after this one folds
                    // those back.
                    retezec = retezec.Replace("Ctrl", "Ctrl+").Replace("Shift", "Shift+").Replace("Alt", "Alt+");
                    retezec = retezec.Replace("Ins", "Insert").Replace("Del", "Delete");
                    retezec = retezec.Replace("Insertert", "Insert").Replace("Deleteete", "Delete");
                    ShortcutKeys = (Keys)new KeysConverter().ConvertFromString(retezec);
                }
                catch (Exception e)
                {
                    // A failed conversion leaves ShortcutKeys unchanged. The failure is reported
                    // only when Enviroment.JsemNaProseku() returns true; otherwise it is dropped.
                    if (Enviroment.JsemNaProseku())
                    {
                        CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
                    }
                }
            }
        }
    }

    private string uid;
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

    private Bitmap iconTmp;
    public Bitmap IconTmp
    {
        get { return iconTmp; }
        set { iconTmp = value; }
    }
    public Image Icon
    {
        get { return Image; }
        set { Image = value; }
    }

    private bool viditelneVMenu = true;
    public AvMenuItem(string text, EventHandler onClick)
        : base(text, null, onClick)
    {
        DropDownOpening += new EventHandler(AvMenuItem_DropDownOpening);
    }

    protected override void Dispose(bool disposing)
    {
        // A new delegate for the same method on the same instance compares equal, so this removes
        // the subscription made in the constructor.
        DropDownOpening -= new EventHandler(AvMenuItem_DropDownOpening);

        base.Dispose(disposing);
    }

    public event EventHandler Popup;

    private void AvMenuItem_DropDownOpening(object sender, EventArgs e)
    {
        if (Popup != null)
        {
            Popup.Invoke(sender, e);
        }
    }

    public AvMenuItem(string text) : this(text, null)
    {
    }
    public AvMenuItem() : this("", null)
    {
    }

    public void Add(int index, ToolStripItem item)
    {
        DropDownItems.Insert(index, item);
    }

    public ToolStripItemCollection MenuItems
    {
        get
        {
            return this.DropDownItems;
        }
    }

    public bool ViditelneVMenu
    {
        get { return viditelneVMenu; }
        set { viditelneVMenu = value; }
    }

    /// <summary>
    /// This hides base Visible rather than overriding it, so it is reached only through an
    /// AvMenuItem reference. The getter returns the stored flag, and ViditelneVMenu changes that
    /// flag without touching base.Visible.
    /// </summary>
    public new bool Visible
    {
        get { return viditelneVMenu; }
        set
        {
            viditelneVMenu = value;
            base.Visible = value;
        }
    }
}
