/*
 * A tool strip with a context menu that toggles small icons and button labels, holding that state
 * in semMalej and mamPopisky. The state can be saved and loaded per UID through
 * AvClientUserConfigSingl. The constructor builds the menu and two image lists, then calls
 * NastavVelikost(true), so a new toolbar starts with 24-pixel icons. Popisky copies each
 * AvToolBarButton's SkrytyText into its Text or blanks it, and PopiskyVzdy forces labels on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Basic;

public class AvToolBar : ToolStrip
{
    /// <summary>
    /// This is static and is read when a toolbar is constructed or switched to small icons, so
    /// changing it affects later calls on every toolbar.
    /// </summary>
    public static int SmallSize = 24;

    private bool popiskyVzdy;
    bool mamPopisky;
    bool semMalej;

    private string uid;
    private ImageList smallImageList;
    private ImageList largeImageList;

    public AvToolBar()
        : base()
    {
        // Item order matters: menuPopup treats index 0 as the small-icon item and index 1 as the
        // label item.
        AvContextMenu popMenu = new AvContextMenu(new AvMenuItem[]{
        new AvMenuItem("Malé ikony", new EventHandler(onChangeICOSize))
        ,new AvMenuItem("Text", new EventHandler(Popisky))
        });
        popMenu.Popup += new EventHandler(menuPopup);
        ContextMenuStrip = popMenu;

        largeImageList = new ImageList();
        largeImageList.ImageSize = new Size(32, 32);

        smallImageList = new ImageList();
        smallImageList.ImageSize = new Size(SmallSize, SmallSize);

        // semMalej starts false, so this call really changes state and selects the small list.
        NastavVelikost(true);
    }

    private void menuPopup(object sender, EventArgs e)
    {
        AvContextMenu m = (AvContextMenu)sender;
        ((AvMenuItem)m.MenuItems[0]).Checked = semMalej;
        ((AvMenuItem)m.MenuItems[1]).Checked = mamPopisky;
    }

    private void Popisky(object sender, EventArgs e)
    {
        AvMenuItem v = (AvMenuItem)sender;
        // The check mark is flipped before the change is applied. With PopiskyVzdy set, the labels
        // stay on and the next popup resets the mark to true.
        v.Checked = !v.Checked;
        bool val = v.Checked;

        Popisky(val);
    }

    public bool PopiskyVzdy
    {
        get { return popiskyVzdy; }
        set { popiskyVzdy = value; }
    }

    public void Popisky(bool ano)
    {
        if (popiskyVzdy)
        {
            ano = true;
        }
        // Calls that do not change the state return without touching any items.
        if (mamPopisky != ano)
        {
            mamPopisky = ano;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] is AvToolBarButton)
                {
                    AvToolBarButton a = (AvToolBarButton)Items[i];

                    // A button whose SkrytyText is null gets an empty Text even when labels are
                    // turned on.
                    if (ano && a.SkrytyText != null)
                    {
                        a.Text = a.SkrytyText;
                    }
                    else
                    {
                        Items[i].Text = "";
                    }
                }
            }
            // ImageList is set to the list matching semMalej and then back to the saved one, so
            // the ImageList in effect afterwards is the same as before.
            ImageList imageListTmp = ImageList;
            if (!semMalej)
            {
                ImageList = this.LargeImageList;
            }
            else
            {
                ImageList = this.SmallImageList;
            }

            ImageList = imageListTmp;
        }
    }

    private void onChangeICOSize(object sender, EventArgs e)
    {
        AvMenuItem v = (AvMenuItem)sender;
        v.Checked = !v.Checked;
        bool val = v.Checked;

        NastavVelikost(val);
    }

    public void NastavVelikost(bool maly)
    {
        if (semMalej != maly)
        {
            semMalej = maly;
            if (maly)
            {
                this.ImageScalingSize = new Size(SmallSize, SmallSize);
                // A null list leaves the current ImageList in place, and only the scaling size
                // changes.
                if (smallImageList != null)
                {
                    ImageList = smallImageList;
                    return;
                }
            }
            else
            {
                this.ImageScalingSize = new Size(32, 32);
                if (largeImageList != null)
                {
                    this.ImageList = largeImageList;
                }
            }
        }
    }

    [DefaultValue(null)]//Default uid na null
    public string UID
    {
        get { return uid; }
        set { uid = value; }
    }

    public ImageList SmallImageList
    {
        get { return this.smallImageList; }
        set { this.smallImageList = value; }
    }

    public ImageList LargeImageList
    {
        get { return this.largeImageList; }
        set { this.largeImageList = value; }
    }

    #region UID support on XML
    public void SaveOptionToXML()
    {
        try
        {
            if (UID != null)
            {
                PoleProSetProperty poleProSetProperty = new PoleProSetProperty();
                // The keys are AvMainMdiContainer\ToolBar\<UID>\SmallIcons and ...\Text, stored as
                // "true" or "false". Without a UID nothing is saved.
                string pom = @"AvMainMdiContainer\ToolBar\" + UID;
                poleProSetProperty.PridejDoPoleProSetProperty(pom + @"\SmallIcons", semMalej ? "true" : "false");
                poleProSetProperty.PridejDoPoleProSetProperty(pom + @"\Text", mamPopisky ? "true" : "false");
                object[] poleProSetProperty1 = poleProSetProperty.VratPoleProSetProperty();
                poleProSetProperty = null;
                // The first two elements of the returned array are passed to SetProperty as string
                // arrays.
                AvClientUserConfigSingl.SetProperty((string[])poleProSetProperty1[0], (string[])poleProSetProperty1[1]);
            }
        }
        catch (Exception ex)
        {
            CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
        }
    }

    public void ReadOptionFromXML()
    {
        if (UID != null)
        {
            string pom = @"AvMainMdiContainer\ToolBar\" + UID;
            // Labels are applied before size. With nothing stored, both values default to "false",
            // so the toolbar switches from the constructor's small icons to 32-pixel ones. A
            // stored value that Convert.ToBoolean rejects throws, and nothing here catches it.
            Popisky(Convert.ToBoolean(AvClientUserConfigSingl.GetProperty(pom + @"\Text", "false")));
            NastavVelikost(Convert.ToBoolean(AvClientUserConfigSingl.GetProperty(pom + @"\SmallIcons", "false")));
        }
    }
    #endregion
}
