/*
 * Hosts the list of running agendas as a dockable panel. Each agenda added through AddItem gets a
 * visual item and is registered by ID in tableOfItems. SrovnejSe lays the items out with every
 * parent followed by its children, indented per level, and nastavSiVelikost recomputes the panel's
 * thickness and remembers it in FullWidth. SkryjSe collapses the panel to a narrow strip
 * (lblHidden plus two pictures) and ZobrazSe restores it; with auto-hide on (jeSchovan), a 500 ms
 * timer collapses it once the mouse leaves its area. Item clicks reach OnSelectEvent with the
 * agenda definition, close requests reach ZavriAgendu, and the extra open-list item raises
 * OnOtevriSeznamAgend.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Prizpusobeni;
using CYVETO.Client;

namespace CYVETO.WinControls.Agendy
{
	[System.ComponentModel.DefaultEvent("OnSelectEvent")]
	public class SeznamSpustenychAgend : System.Windows.Forms.UserControl, ISeznamSpustenychAgend
	{
		/// <summary>
		/// Backing delegate for OnOtevriSeznamAgend; it is invoked only from
		/// otevriSezAgend_SelectEvent.
		/// </summary>
		private OtevriSeznamAgendDelegate otevriSeznamAgendHandler;
    /// <summary>
    /// These size pairs are recorded by this class's Height and Width setters: the plain size, and
    /// that size plus 17 for a scrollbar. zmenSiVelikostKvuliScrollbaru picks one value from each
    /// pair, and leaves a pair alone until both of its values are positive.
    /// </summary>
    private int heightWithScrollBar;
    private int widthWithScrollBar;

    private int heightWithoutScrollBar;
    private int widthWithoutScrollBar;
    /// <summary>
    /// Auto-hide poll, created in myInitializeComponent with a 500 ms interval. It is started when
    /// auto-hide is on and the panel is expanded, and stopped by SkryjSe.
    /// </summary>
    private System.Windows.Forms.Timer timerProHide; 
		private CYVETO.WinControls.Basic.AvLabel lblHidden;
    /// <summary>
    /// Screen corners of the area the mouse must stay strictly inside (pnt1, pnt2), plus the mouse
    /// point; all three are recomputed on each timer tick.
    /// </summary>
    private Point pnt1; 
    private Point pnt2; 
    private Point pntM;
    /// <summary>
    /// Expanded thickness: the width when docked left, right, fill or none, and the height when
    /// docked top or bottom. nastavSiVelikost keeps it current even while collapsed, and ZobrazSe
    /// restores it.
    /// </summary>
    int FullWidth;
    private System.Windows.Forms.PictureBox pictureAgendy;
    private System.Windows.Forms.PictureBox pictureKostky; 
    /// <summary>
    /// Extra item at the head of the list that raises OnOtevriSeznamAgend instead of selecting an
    /// agenda. Its ID and parent ID are null, so the ordering treats it as a root.
    /// </summary>
    private SpustenaAgendaBase otevriSezAgend;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Base item width, taken once from the designer width (104) in the constructor; every layout
    /// and size calculation starts from it.
    /// </summary>
    private int standartWidth;
    /// <summary>
    /// True while the panel is collapsed to the strip. It is independent of jeSchovan, which holds
    /// the auto-hide mode.
    /// </summary>
    private bool hidden;
		public event OtevriSeznamAgendDelegate OnOtevriSeznamAgend
		{
			add { otevriSeznamAgendHandler = (OtevriSeznamAgendDelegate) Delegate.Combine(otevriSeznamAgendHandler, value);	}
			remove {	otevriSeznamAgendHandler = (OtevriSeznamAgendDelegate) Delegate.Remove(otevriSeznamAgendHandler, value); }
		}

    /// <summary>
    /// Large-icon mode; it is always false in the XP display mode because the property setter
    /// forces it.
    /// </summary>
    private bool semVelkej = true;
    /// <summary>
    /// Agenda definitions keyed by agenda ID; the keys match the IDs of the items in avPanel1,
    /// except otevriSezAgend.
    /// </summary>
    private Hashtable tableOfItems = new Hashtable();
    /// <summary>
    /// Auto-hide mode, toggled from the menu and exposed as JeSchovan. It starts true, but
    /// ZapojSeDoObehu and NastavDefault set it false.
    /// </summary>
    private bool jeSchovan=true;
    /// <summary>
    /// Stays true until the first collapse, which runs lblHidden_Resize once by hand so the strip
    /// pictures get positioned.
    /// </summary>
    private bool panna=true;
		public SeznamSpustenychAgend()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent must run first, because it creates components and avPanel1,
			// which myInitializeComponent uses.
			myInitializeComponent();
      if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
      {
        this.BackColor = Color.AliceBlue;
      }
      this.pictureAgendy.Image = (Image)IcoManager.LoadBitmapFromResource("Images","AgendyBP.bmp");
      this.lblHidden.Resize +=new EventHandler(lblHidden_Resize);
      this.avPanel1.AutoScroll = true;
      this.FullWidth = this.Width;
      this.standartWidth = this.Width;
      this.DockChanged += new EventHandler(SeznamSpustenychAgend_DockChanged);
      // Follows the main window's size so the panel can switch between its with- and
      // without-scrollbar sizes whenever that window changes.
      MainMdiContainer.HlavniOknoAplikace.SizeChanged += new EventHandler(HlavniOknoAplikace_SizeChanged);
      // The order of these entries matters: ContextMenu_Popup addresses them by index 0-7.
      this.avPanel1.ContextMenuStrip = new AvContextMenu(new AvMenuItem[]
                                                   {
                                                   new AvMenuItem("S&krýt",new EventHandler(this.skryjSe)),
                                                   new AvMenuItem("&Skrývat",new EventHandler(this.skryvat)),
                                                   new AvMenuItem("&Vlevo",new EventHandler(this.vlevo)),
                                                   new AvMenuItem("V&pravo",new EventHandler(this.vpravo)),
                                                   new AvMenuItem("&Nahoře",new EventHandler(this.nahore)),
                                                   new AvMenuItem("&Dole",new EventHandler(this.dole)),
                                                   new AvMenuItem("V&elké ikony",new EventHandler(this.bigIcons)),
                                                   new AvMenuItem("&Malé ikony",new EventHandler(this.smallIcons)) 
                                                   });
      ((AvContextMenu)this.avPanel1.ContextMenuStrip).Popup += new EventHandler(ContextMenu_Popup);
      // Lays out otevriSezAgend, which is the only item so far.
      SrovnejSe();
    }

    private void HlavniOknoAplikace_SizeChanged(object sender, EventArgs e)
    {
      zmenSiVelikostKvuliScrollbaru();
    }

    /// <summary>
    /// Turns auto-hide off and gives the control its starting size before the MDI container places
    /// it. Assigning Size goes to the base control and leaves the recorded scrollbar sizes
    /// untouched; nastavSiVelikost(0) then sets the thickness through this class's Width or Height,
    /// which records them.
    /// </summary>
    public void ZapojSeDoObehu(IMainMdiContainer mdi)
    {
      this.JeSchovan = false;
      this.Size = new Size(104, 253);
      this.nastavSiVelikost(0);
      mdi.UmistiDoCtrlProSpusteneAgendy(this);
    }

    /// <summary>
    /// Capability flags for the ISeznamSpustenychAgend contract; this implementation reports all
    /// four as supported.
    /// </summary>
    public bool JsemCtrlUmistVMDICtrl
    {
      get { return true; }
    }
    public bool JeSkryvatelny
    {
      get { return true; }
    }
    public bool JeUmistitelnyNahoreDoleVpravoVlevo
    {
      get { return true; }
    }
    public bool MaVelkemMaleIkony
    {
      get { return true; }
    }

    /// <summary>
    /// Refreshes the check marks just before the menu shows: index 1 reflects auto-hide, 2-5 the
    /// dock side and 6-7 the icon size, matching the order the constructor built them in.
    /// </summary>
    private void ContextMenu_Popup(object sender, EventArgs e)
    {
      AvContextMenu m = (AvContextMenu)this.avPanel1.ContextMenuStrip;
      ((AvMenuItem)m.MenuItems[1]).Checked = this.jeSchovan;
      ((AvMenuItem)m.MenuItems[2]).Checked = false;
      ((AvMenuItem)m.MenuItems[3]).Checked = false;
      ((AvMenuItem)m.MenuItems[4]).Checked = false;
      ((AvMenuItem)m.MenuItems[5]).Checked = false;
      switch (this.Dock)
      {
        case DockStyle.Bottom:
          ((AvMenuItem)m.MenuItems[5]).Checked = true;
          break;
        case DockStyle.Right:
          ((AvMenuItem)m.MenuItems[3]).Checked = true;
          break;
        case DockStyle.Top:
          ((AvMenuItem)m.MenuItems[4]).Checked = true;
          break;
        // Left, Fill and None all mark the Left entry.
        default:
          ((AvMenuItem)m.MenuItems[2]).Checked = true;
          break;
      }

      ((AvMenuItem)m.MenuItems[6]).Checked = this.JsouZobrazenyVelkeIkony;
      ((AvMenuItem)m.MenuItems[7]).Checked = !this.JsouZobrazenyVelkeIkony;
    }
    private void skryjSe(object sender, EventArgs e)
    {
      if (!hidden)
      {
        // Each menu handler calls AvApplicationDoEvents first and only then applies its change.
        Utils.Utils.AvApplicationDoEvents();
        this.SkryjSe();
      }
    }
    /// <summary>
    /// Toggles auto-hide. Turning it on starts the poll only when the panel is expanded; turning it
    /// off expands the panel if it is collapsed. A timer still running after the switch does
    /// nothing, because the tick handler checks jeSchovan.
    /// </summary>
    private void skryvat(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      this.jeSchovan = !this.jeSchovan;
      if (this.jeSchovan)
      {
        if (!this.hidden)
        {
          this.timerProHide.Start();
        }
      }
      else
      {
        this.ZobrazSe();
      }
    }
    /// <summary>
    /// Left, right, bottom and large icons are ignored in the XP display mode, which keeps the
    /// panel on top with small icons (see NastavDefault); only nahore is applied in every mode.
    /// </summary>
    private void vlevo(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        this.Dock = DockStyle.Left;
      }
    }
    private void vpravo(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        this.Dock = DockStyle.Right;
      }
    }
    private void nahore(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      this.Dock = DockStyle.Top;
    }
    private void dole(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        this.Dock = DockStyle.Bottom;
      }
    }
    private void smallIcons(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      this.JsouZobrazenyVelkeIkony = false;
    }
    private void bigIcons(object sender, EventArgs e)
    {
      Utils.Utils.AvApplicationDoEvents();
      if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        this.JsouZobrazenyVelkeIkony = true;
      }
    }

    /// <summary>
    /// Runs after every dock change, including those from the menu and NastavDefault. It passes the
    /// new side to each item and to the panel, picks the picture for the end of the strip, turns
    /// the agenda picture to match the strip's direction, and lays the items out again.
    /// </summary>
    private void SeznamSpustenychAgend_DockChanged(object sender, EventArgs e)
    {
      foreach (Control ctrl in this.avPanel1.Controls)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          ((SpustenaAgendaBase)ctrl).NastavSmerGradientu(this.Dock);
        }
      }
      this.avPanel1.NastavSmerGradientu(this.Dock);
      this.lblHidden.Dock = this.Dock;
      switch (this.Dock)
      {
        case DockStyle.Bottom:
        case DockStyle.Right:
          this.pictureKostky.Image = (Image)IcoManager.LoadBitmapFromResource("Images", "kostky4Right.gif");
          break;
        case DockStyle.Top:
          this.pictureKostky.Image = (Image)IcoManager.LoadBitmapFromResource("Images", "kostky4TopRight.gif");
          break;
        default:
          this.pictureKostky.Image = (Image)IcoManager.LoadBitmapFromResource("Images", "kostky.gif");
          break;
      }

      // Left, Right, Fill and None count as vertical here, and the agenda picture must then be
      // taller than wide. RotateFlip turns the image object in place, and the box's sizes are
      // swapped to fit; the designer size of 23x181 already suits a left dock.
      if(this.Dock!=DockStyle.Top&&this.Dock!=DockStyle.Bottom)
      {
        if (this.pictureAgendy.Width > this.pictureAgendy.Height)
            {
              this.pictureAgendy.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
              int a = this.pictureAgendy.Width;
              this.pictureAgendy.Width = this.pictureAgendy.Height;
              this.pictureAgendy.Height = a;
            }
          this.lblHidden.Width = 24;
              // While collapsed, the control's width becomes the strip thickness directly: 24
              // under the XP visual styles and 27 otherwise, the same values SkryjSe derives from
              // the 24-wide label.
              if (this.hidden)
              {
              if ( Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP ||Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
                  {this.Width= 24;}
              else
                {this.Width=27;}
              }
                }
      else
      {
        // Horizontal docking needs a wide picture, so a tall one is turned 270 degrees.
        if (this.pictureAgendy.Height > this.pictureAgendy.Width)
        {
          this.pictureAgendy.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
          int a = this.pictureAgendy.Width;
          this.pictureAgendy.Width = this.pictureAgendy.Height;
          this.pictureAgendy.Height = a;
        }
        this.lblHidden.Height = 24;
        if (this.hidden)
        {
          if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
            {this.Height= 24;}
          else
            {this.Height=27;}
        }
      }
      this.SrovnejSe();
      this.avPanel1.Refresh();
    }
    /// <summary>
    /// Creates the auto-hide timer and the open-list item. The item class follows the same rule
    /// AddItem uses: flat-tab style for the XP display mode, XP style for other modes under the XP
    /// visual styles, and the plain item otherwise.
    /// </summary>
    private void myInitializeComponent()
    {
      this.timerProHide = new System.Windows.Forms.Timer();
      this.timerProHide.Interval = 500;
      this.timerProHide.Tick += new System.EventHandler(this.timerProHide_Tick);

      if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
      {
        if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.XP)
        {
          this.otevriSezAgend = new OtevriSezAgendFlatTabStyle(this.components);
        }
        else
        {
          this.otevriSezAgend = new OtevriSezAgendXPStyle(this.components);
        }
      }
      else
      {
        this.otevriSezAgend = new OtevriSezAgend(this.components);
      }
      this.otevriSezAgend.ID = null;
      this.otevriSezAgend.IDNadrizenaAgenda = null;
      this.otevriSezAgend.LargeIcon = true;
      this.otevriSezAgend.Location = new System.Drawing.Point(32, 8);
      this.otevriSezAgend.Name = "otevriSezAgend";
      this.otevriSezAgend.Selected = false;
      this.otevriSezAgend.Size = new System.Drawing.Size(71, 81);
      this.otevriSezAgend.TabIndex = 2;
      this.otevriSezAgend.SelectEvent +=new CYVETOFramework.StringClickDelegate(otevriSezAgend_SelectEvent); 

      this.avPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                         this.otevriSezAgend});

    }

    /// <summary>
    /// Auto-hide poll. It builds screen corners from the control's Left and Top with per-dock
    /// offsets, adds the parent form's position when that form is in the Normal state, and
    /// collapses the panel when the converted mouse point lies on or outside any edge. Nothing
    /// happens while auto-hide is off.
    /// </summary>
    private void timerProHide_Tick(object sender, EventArgs e)
    {
      if (this.jeSchovan)
      {
        switch (this.Dock)
        {
          case DockStyle.Right:
            pnt1 = this.PointToScreen(new Point(this.Left, this.Top + 45));
            pnt2 = this.PointToScreen(new Point(this.Left + this.Width, this.Top + this.Height + 45));
            break;
          case DockStyle.Top:
            pnt1 = this.PointToScreen(new Point(this.Left - 4, this.Top + 47));
            pnt2 = this.PointToScreen(new Point(this.Left + this.Width + 4, this.Top + this.Height + 43));
            break;
          case DockStyle.Bottom:
            pnt1 = this.PointToScreen(new Point(this.Left - 4, this.Top + 47));
            pnt2 = this.PointToScreen(new Point(this.Left + this.Width + 4, this.Top + this.Height + 44));
            break;
          default:
            pnt1 = this.PointToScreen(new Point(this.Left - 2, this.Top + 45));
            pnt2 = this.PointToScreen(new Point(this.Left + this.Width - 2, this.Top + this.Height + 45));
            break;
        }
        if (this.ParentForm != null)
        {
          if (this.ParentForm.WindowState == FormWindowState.Normal)
          {
            pnt1.X = pnt1.X + this.ParentForm.Left;
            pnt1.Y = pnt1.Y + this.ParentForm.Top + 3;
            pnt2.X = pnt2.X + this.ParentForm.Left;
            pnt2.Y = pnt2.Y + this.ParentForm.Top + 3;
          }
        }
        pntM = this.PointToScreen(new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
        // The comparisons are strict, so a mouse lying exactly on a corner coordinate counts as
        // outside.
        if (pntM.X <= pnt1.X || pntM.Y <= pnt1.Y || pntM.X >= pnt2.X || pntM.Y >= pnt2.Y)
        {
          this.SkryjSe();
        }
      }
    }

    /// <summary>
    /// Keeps the end picture at the far end of the strip and hides it when it would overlap the
    /// agenda picture. Example, docked left with a label height of 324, an end picture of 24 and an
    /// agenda picture of 181: 324 - 24 = 300 is not below 181, so the picture is shown if the panel
    /// is collapsed, at Top = 0 + 324 - 24 - 1 = 299.
    /// </summary>
    private void lblHidden_Resize(object sender, EventArgs e)
    {
      if (this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom )
      {
        if (this.lblHidden.Height - this.pictureKostky.Height < this.pictureAgendy.Height)
        {this.pictureKostky.Hide();}
        else
          if (this.hidden)
          {this.pictureKostky.Show();}
        this.pictureKostky.Top = this.lblHidden.Top + this.lblHidden.Height - this.pictureKostky.Height - 1;
        this.pictureKostky.Left = this.lblHidden.Left;
      }
      else
      {
        if (this.lblHidden.Width - this.pictureKostky.Width < this.pictureAgendy.Width)
        {this.pictureKostky.Hide();}
        else
          if (this.hidden)
          {this.pictureKostky.Show();}
        this.pictureKostky.Left = this.lblHidden.Left + this.lblHidden.Width - this.pictureKostky.Width - 1;
        this.pictureKostky.Top = this.lblHidden.Top;
      }
    }
		/// <summary>
		/// Resets to the layout for the current display mode and expands the panel with auto-hide
		/// off. Dock is set before the icon size, so DockChanged lays out for the new side and the
		/// setter lays out again only if the icon size actually changes.
		/// </summary>
		public void NastavDefault()
		{
      if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        this.Dock = DockStyle.Top;
        this.JsouZobrazenyVelkeIkony = false;
      }
      else
      {
        this.Dock = DockStyle.Left;
        this.JsouZobrazenyVelkeIkony = true;
      }
      this.JeSchovan = false;
      if (hidden) { this.ZobrazSe(); }
		}

    public bool JsouZobrazenyVelkeIkony
		{
			get
			{
        return this.semVelkej;
			}
			set
			{
        // The XP display mode always forces small icons. A changed value is pushed to every item,
        // the open-list item included, and the items are laid out again; assigning the current
        // value does nothing.
        if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.XP)
        {
          value = false;
        }
        if (this.semVelkej != value)
        {
          this.semVelkej = value;
          for (int i = 0; i < this.avPanel1.Controls.Count; i++)
          {
            if (this.avPanel1.Controls[i] is SpustenaAgendaBase)
            {
              ((SpustenaAgendaBase)this.avPanel1.Controls[i]).LargeIcon = this.semVelkej;
            }
          }
          SrovnejSe();
        }
			}
		}
    
    /// <summary>
    /// Backing delegate for OnSelectEvent, which is raised from OnSelect.
    /// </summary>
    private CYVETOFramework.AgendaClickDelegate selectEventHandler; 
    /// <summary>
    /// Panel that hosts the items, the strip label and both strip pictures; every item loop
    /// therefore filters its controls by type.
    /// </summary>
    private panelSpusteneAgendy avPanel1;
		public event CYVETOFramework.AgendaClickDelegate OnSelectEvent
		{
			add { selectEventHandler = (CYVETOFramework.AgendaClickDelegate) Delegate.Combine(selectEventHandler, value);	}
			remove {	selectEventHandler = (CYVETOFramework.AgendaClickDelegate) Delegate.Remove(selectEventHandler, value); }
		}

    /// <summary>
    /// Registers an agenda and shows it. Any failure of Hashtable.Add, such as a duplicate or null
    /// ID, becomes ExModulUzBezi before anything is created, so a rejected agenda leaves the list
    /// unchanged.
    /// </summary>
    public void AddItem(IDefiniceAgendy agenda)
    {
      try
      {
        this.tableOfItems.Add(agenda.ID, agenda);
      }
      catch (Exception)
      {
        throw new ExModulUzBezi();
      }

      SpustenaAgendaBase item=null;

      if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
      {
        if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.XP)
        {
          item = new SpustenaAgendaFlatTabStyle(agenda);
        }
        else
        {
          item = new SpustenaAgendaXPStyle(agenda);
        }
      }
      else
      {
        item = new SpustenaAgenda(agenda);
      }
      
      // A new item takes the current icon size, dock direction and event wiring, so it matches the
      // items already shown.
      item.LargeIcon = this.semVelkej;
      item.SelectEvent +=new CYVETOFramework.StringClickDelegate(OnSelect);
      item.ZavriMe+=new EventHandler(item_ZavriMe);
      item.NastavSmerGradientu(this.Dock);

      this.avPanel1.Controls.Add(item);

      // Layout runs before the scrollbar check, because scrollbar visibility depends on the item
      // positions that SrovnejSe sets.
      this.SrovnejSe();
      this.zmenSiVelikostKvuliScrollbaru();
    }


    /// <summary>
    /// Clears the assembling flag on the first item with this ID; an unknown ID does nothing.
    /// </summary>
    public void AgendaJeHotova(string uid)
    {
      foreach (Control ctrl in this.avPanel1.Controls)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
          if (sa.ID == uid)
          {
            sa.NastavProbihaSestaveniAgendy(false);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Sets the data-loading flag on the first matching item. Any exception is reported through
    /// CYVETOErrors.UserErrors instead of reaching the caller.
    /// </summary>
    public void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat)
    {
      try
      {
        foreach (Control ctrl in this.avPanel1.Controls)
        {
          if (ctrl is SpustenaAgendaBase)
          {
            SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
            if (sa.ID == uid)
            {
              sa.NastavProbihaNacitaniDat(probihaNacitaniDat);
              break;
            }
          }
        }
      }
      catch (Exception e_all)
      {
        CYVETOErrors.UserErrors(e_all);
      }
    }

    
		private System.EventHandler zavriAgenduHandler;
    public event EventHandler ZavriAgendu
		{
			add { zavriAgenduHandler = (System.EventHandler) Delegate.Combine(zavriAgenduHandler, value);	}
			remove {	zavriAgenduHandler = (System.EventHandler) Delegate.Remove(zavriAgenduHandler, value); }
		}
    /// <summary>
    /// Re-raises an item's close request as ZavriAgendu, passing sender.ToString() as the sender,
    /// so handlers receive a string rather than the item control.
    /// </summary>
    private void item_ZavriMe(object sender, EventArgs e)
    {
      if (zavriAgenduHandler != null) zavriAgenduHandler(sender.ToString(), new EventArgs());
    }
    
    /// <summary>
    /// Removes the first item with this ID, lets it release its objects, then drops its definition.
    /// The break is required: continuing the foreach after removing from Controls would break the
    /// enumeration. Hashtable.Remove ignores an ID that is not present.
    /// </summary>
    public void RemoveItem(string uid)
    {
      
      foreach (Object ctrl in this.avPanel1.Controls)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
          if (sa.ID == uid)
          {
            this.avPanel1.Controls.Remove(sa);
            sa.OdstranSiObjekty();
            break;
          }
        }
      }
      this.tableOfItems.Remove(uid);
      SrovnejSe();
      this.zmenSiVelikostKvuliScrollbaru();
    }

    /// <summary>
    /// Switches between the recorded sizes according to scrollbar visibility. It writes base.Height
    /// and base.Width so the recorded values are not overwritten. Example: after Height = 94, a
    /// visible horizontal scrollbar gives 111 and a hidden one gives 94.
    /// </summary>
    private void zmenSiVelikostKvuliScrollbaru()
    {
      if (this.heightWithScrollBar > 0 && this.heightWithoutScrollBar > 0)
      {
        if (this.avPanel1.HorizontalScroll.Visible)
        {
          base.Height = this.heightWithScrollBar;
        }
        else
        {
          base.Height = this.heightWithoutScrollBar;
        }
      }
     
      if (this.widthWithScrollBar > 0 && this.widthWithoutScrollBar > 0)
     {
        if (this.avPanel1.VerticalScroll.Visible)
        {
          base.Width = this.widthWithScrollBar;
        }
        else
        {
          base.Width = this.widthWithoutScrollBar;
        }
      }
    }
    /// <summary>
    /// Hides Control.Height, so assignments made through this class also record the scrollbar pair.
    /// Assignments through a Control or base reference, including docking layout, bypass this
    /// setter.
    /// </summary>
    new public int Height 
    {
      get 
      {
        return base.Height;
      }
      set 
      {
        base.Height = value;
        heightWithoutScrollBar = base.Height;
        heightWithScrollBar = base.Height + 17;
      }
    }
    /// <summary>
    /// Width follows the same rule: Width = 105 records 105 without a vertical scrollbar and 122
    /// with one.
    /// </summary>
    new public int Width
    {
      get
      {
        return base.Width;
      }
      set
      {
        base.Width = value;
        widthWithoutScrollBar = base.Width;
        widthWithScrollBar = base.Width + 17;
      }
    }


 

    /// <summary>
    /// With odznacOstatni, every item is cleared and the matching one is selected in the same pass.
    /// Without it, only the match is selected and other selections stay.
    /// </summary>
    public void SelectItem(string uid, bool odznacOstatni)
    {
      foreach (Object ctrl in this.avPanel1.Controls)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
          if (odznacOstatni)
          {
            sa.Selected = false;
          }
          if (sa.ID == uid)
          {
            sa.Selected = true;
          }  
        }
      }
    }
    public void UnSelectItem(string uid)
    {
      foreach (Object ctrl in this.avPanel1.Controls)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
          if (sa.ID==uid)
          {
            sa.Selected = false;
          }
        }
      }
    }
    /// <summary>
    /// Nesting depth of an item whose parent ID is uid: 0 for null or empty, otherwise 1 plus the
    /// depth of the item with that ID. Example: for child C of A of root R, R gives 0, A (parent
    /// 'R') gives 1 and C (parent 'A') gives 2, so C is indented 30 px. An ID that matches no item
    /// still counts 1.
    /// </summary>
    private int vratUrovenPodAgendy(string uid)
    {
      int ret = 0;
      
      if (uid != null  && uid.Length>0)
      {
        ret = 1;
        foreach (Object ctrl in this.avPanel1.Controls)
        {
          if (ctrl is SpustenaAgendaBase)
          {
            SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
            if (sa.ID == uid)
            {
              ret += this.vratUrovenPodAgendy(sa.IDNadrizenaAgenda);
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Depth-first: each panel child of uid, in Controls order, goes into the first free slot of
    /// ret before recursing into its own children, so every subtree directly follows its parent. A
    /// null uid adds nothing.
    /// </summary>
    private void vratPodAgendy(string uid, ref Control[] ret)
    {
      if (uid != null)
      {
        for (int i = 0; i < this.avPanel1.Controls.Count; i++)
        {
          if (this.avPanel1.Controls[i] is SpustenaAgendaBase)
          {
            SpustenaAgendaBase item = (SpustenaAgendaBase)this.avPanel1.Controls[i];
            if (item.IDNadrizenaAgenda == uid)
            {
              for (int j = 0; j < ret.Length; j++)
              {
                if (ret[j] == null)
                {
                  ret[j] = item;
                  vratPodAgendy(item.ID, ref ret);
                  break;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// IDs in display order. The items are counted first to size the result, because the ordered
    /// array has null slots at its end.
    /// </summary>
    public string[] VratIDSerazenychAgend()
    {
      Control[] tmpArr = this.vratSerazeneAgendy();
      int count = 0;
      foreach (Control ctrl in tmpArr)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          count++;
        }
      }
      string[] ret = new string[count];
      count = 0;
      foreach (Control ctrl in tmpArr)
      {
        if (ctrl is SpustenaAgendaBase)
        {
          ret[count] = ((SpustenaAgendaBase)ctrl).ID;
          count++;
        }
      }
      return ret;
    }

    /// <summary>
    /// Builds the display order. ret has one slot per panel control, strip label and pictures
    /// included, so it is always long enough. Roots (parent ID null) come in Controls order, each
    /// followed by its subtree, and unused slots stay null. An item whose parent ID matches no item
    /// is never placed.
    /// </summary>
    private Control[] vratSerazeneAgendy()
    {
      Control[] ret = new Control[this.avPanel1.Controls.Count];
      for (int i = 0; i < this.avPanel1.Controls.Count; i++)
      {
        if (this.avPanel1.Controls[i] is SpustenaAgendaBase)
        {
          SpustenaAgendaBase item = (SpustenaAgendaBase)this.avPanel1.Controls[i];
          if (item.IDNadrizenaAgenda == null)
          {
            for (int j = 0; j < ret.Length; j++)
            {
              if (ret[j] == null)
              {
                ret[j] = item;
                break;
              }
            }
            vratPodAgendy(item.ID, ref ret);
          }
        }
      }
      return ret;
    }

   /// <summary>
   /// Places the items in display order. Docked vertically, items are stacked from the current
   /// scroll offset, indented 15 px per level (0 in the XP display mode, plus 1 px under the XP
   /// visual styles), and the control widens by the deepest indent. Docked horizontally, items run
   /// left to right and the indent shifts them down instead.
   /// </summary>
   private void SrovnejSe()
    {
      int odsazeniNaUroven = 15;
      if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.XP)
      {
        odsazeniNaUroven = 0;
      }
      
      if (this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
      {
        // AutoScrollPosition.Y is zero or negative, so stacking from it keeps the current scroll
        // position.
        int ypos = this.avPanel1.AutoScrollPosition.Y;
        int widthTmp = 0;
        Control[] tmpArr = this.vratSerazeneAgendy();
        for (int i = 0; i < tmpArr.Length; i++)
        {
          // This type check also skips the null slots at the end of the ordered array.
          if (tmpArr[i] is UserControl)
          {
            UserControl usrCtrl = (UserControl)tmpArr[i];
            int odsazeni = 0;

            if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
            {
              odsazeni = 1;
            } 
            if (usrCtrl is SpustenaAgendaBase)
            {
              odsazeni += odsazeniNaUroven * this.vratUrovenPodAgendy(((SpustenaAgendaBase)usrCtrl).IDNadrizenaAgenda);
              widthTmp = Math.Max(odsazeni, widthTmp);
              ((SpustenaAgendaBase)usrCtrl).RefreshniSiVelikost();
            }

            usrCtrl.Width = this.standartWidth;
            usrCtrl.Location = new Point(odsazeni, ypos);
            ypos = usrCtrl.Top + usrCtrl.Height;
          }
        }
        this.nastavSiVelikost(widthTmp);
      }
      else
      {
        int xpos = 0;
        int heightTmp = 0;
        Control[] tmpArr = this.vratSerazeneAgendy();
        for (int i = 0; i < tmpArr.Length; i++)
        {
          if (tmpArr[i] is UserControl)
          {
            UserControl usrCtrl = (UserControl)tmpArr[i];
            int odsazeni = 0;

            if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
            {
              odsazeni = 1;
            }
            if (usrCtrl is SpustenaAgendaBase)
            {
              odsazeni += odsazeniNaUroven * this.vratUrovenPodAgendy(((SpustenaAgendaBase)usrCtrl).IDNadrizenaAgenda);
              heightTmp = Math.Max(odsazeni, heightTmp);
              ((SpustenaAgendaBase)usrCtrl).RefreshniSiVelikost();
            }
            // Large icons fix the item height at standartWidth - 14 (90 with the designer width of
            // 104); with small icons the item keeps its own height.
            if (semVelkej == true)
            {
              usrCtrl.Height = standartWidth - 14;
            }
            if (usrCtrl is SpustenaAgendaBase)
            {
              usrCtrl.Width = ((SpustenaAgendaBase)usrCtrl).VratPreferovanouSirku(standartWidth);
            }
            usrCtrl.Location = new Point(xpos, odsazeni);
            xpos = usrCtrl.Left + usrCtrl.Width;
          }
        }
        // Small icons take 54 off the thickness. Example with no indent under a non-XP style:
        // large icons give 104 + 0 - 10 = 94, small icons 104 - 54 - 10 = 40.
        if (semVelkej == true)
        { 
          this.nastavSiVelikost(heightTmp);
        }
        else
        {
          this.nastavSiVelikost(heightTmp - 54);
        }
      }
      this.Refresh();
    }

    /// <summary>
    /// Computes the expanded thickness from standartWidth plus the deepest indent and stores it in
    /// FullWidth. The control is resized only when it is not collapsed, so a collapsed panel picks
    /// the value up in ZobrazSe. Example, docked left under a non-XP style with one level of
    /// children: 104 + 15 + 4 = 123.
    /// </summary>
    private void nastavSiVelikost(int odsazeni)
    {
      
      if (this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
      {
        if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
        {
          if(!hidden) this.Width = this.standartWidth + odsazeni+1;
          FullWidth = this.standartWidth + odsazeni+1;
        }
        else
        {
          if (!hidden) { this.Width = this.standartWidth + odsazeni + 4; }
          FullWidth = this.standartWidth + odsazeni + 4;
        }
      }
      else
      {
        if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
        {
          if (!hidden) { this.Height = standartWidth + odsazeni - 13; }
          FullWidth = standartWidth + odsazeni - 13;
        }
        else
        {
          if (!hidden) { this.Height = standartWidth + odsazeni - 10; }
          FullWidth = standartWidth + odsazeni - 10;
        }
      }
    }

    /// <summary>
    /// Raises OnSelectEvent with the ID and its definition; an ID missing from tableOfItems passes
    /// null as the definition.
    /// </summary>
    public void OnSelect(string uid)
    {
      IDefiniceAgendy obj = (IDefiniceAgendy)this.tableOfItems[uid];
      if (selectEventHandler != null)
      {
        selectEventHandler(uid, obj);
      }
    }

		/// <summary>
		/// Selected definitions in panel Controls order. The buffer is sized by tableOfItems.Count
		/// and then trimmed to the number actually found.
		/// </summary>
		public CYVETO.CYVETOFramework.IDefiniceAgendy[] SelectedItems
		{
			get
			{
    
        IDefiniceAgendy[] agendy = new IDefiniceAgendy[this.tableOfItems.Count];
        int count = 0;
        
        foreach (Object ctrl in this.avPanel1.Controls)
        {
          if (ctrl is SpustenaAgendaBase)
          {
            SpustenaAgendaBase sa = (SpustenaAgendaBase)ctrl;
            if (sa.Selected)
            {
              agendy[count] = (IDefiniceAgendy)this.tableOfItems[sa.ID];
              count++;
            }
          }
        }
        IDefiniceAgendy[] ret = new IDefiniceAgendy[count];
        for (int i = 0; i < count; i++)
        {
          ret[i] = agendy[i];
        }
        return ret;
			}
		}
    
    /// <summary>
    /// Holds the auto-hide mode only: setting it neither starts or stops the timer nor collapses
    /// the panel.
    /// </summary>
    public bool JeSchovan
    {
      get { return this.jeSchovan; }
      set { this.jeSchovan = value; }
    }

    /// <summary>
    /// Raised by SkryjSe and ZobrazSe after the size has changed.
    /// </summary>
    public event System.EventHandler ProbehloZobrazeniSkryti;

		/// <summary>
		/// Collapses the panel to the strip and does nothing if it is already collapsed. It stops
		/// the poll, turns off scrolling so no scrollbar shows on the strip, shrinks to the label
		/// thickness (plus 3 outside the XP visual styles) and brings the strip to the front.
		/// Setting Width or Height here also records the strip size as the scrollbar baseline.
		/// </summary>
		public void SkryjSe()
		{
      Utils.Utils.AvApplicationDoEvents();
      if(!this.hidden)
      {
        this.timerProHide.Stop();
        this.avPanel1.AutoScroll = false;

        if (this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
        {
          if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
          {
            this.Width = this.lblHidden.Width;
          }
          else
          {
            this.Width = this.lblHidden.Width + 3;
          }

        }
        else
        {
          if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.OfficeXP)
          {
            this.Height = this.lblHidden.Height;
          }
          else
          {
            this.Height = this.lblHidden.Height + 3;
          }
        }

        if (this.ProbehloZobrazeniSkryti != null)
        {
          ProbehloZobrazeniSkryti(this, new EventArgs());
        }
        this.lblHidden.Show();
   
        // The label's Resize may not have positioned the end picture yet, so the first collapse
        // runs that handler once by hand.
        if (panna == true)
          {
          this.lblHidden_Resize(null,null);
          panna=false;
          }

        this.pictureKostky.Show();
        this.pictureAgendy.Show();
        this.lblHidden.BringToFront();
        this.pictureKostky.BringToFront();
        this.pictureAgendy.BringToFront();
        this.hidden=true;
      }	
		}
    /// <summary>
    /// Expands the panel from the strip and does nothing if it is not collapsed. It hides the
    /// strip, restores FullWidth as the width or height and raises the event. It then re-enables
    /// scrolling, clears hidden and restarts the poll if auto-hide is on.
    /// </summary>
    public void ZobrazSe()
    {
      if(this.hidden == true)
      {
        this.pictureKostky.Hide();
        this.pictureAgendy.Hide();
        this.lblHidden.Hide();

        if (this.Dock != DockStyle.Top && this.Dock != DockStyle.Bottom)
        {
          this.Width = this.FullWidth;
        }
        else
        {
          this.Height = this.FullWidth;
        }
        if (this.ProbehloZobrazeniSkryti != null)
        {
          ProbehloZobrazeniSkryti(this, new EventArgs());
        }
        this.Refresh();
        this.focusNaPrvniAgendu();

        this.avPanel1.AutoScroll = true;
        this.hidden = false;
        if (this.jeSchovan) { this.timerProHide.Start(); }
      }
    }

    /// <summary>
    /// Calls SetFocusNaCudl on each item in panel order, the open-list item included.
    /// </summary>
    private void focusNaPrvniAgendu()
    {
      foreach (Object obj in this.avPanel1.Controls)
      {
        if (obj is SpustenaAgendaBase)
        {
          SpustenaAgendaBase sa = (SpustenaAgendaBase)obj;
          sa.SetFocusNaCudl();
        }
      }
    }
    /// <summary>
    /// Designer layout: the strip label and both pictures start hidden inside avPanel1. Hovering
    /// over, double-clicking or releasing the left mouse button on the label or the agenda picture
    /// expands the panel.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeznamSpustenychAgend));
      this.lblHidden = new CYVETO.WinControls.Basic.AvLabel();
      this.pictureAgendy = new System.Windows.Forms.PictureBox();
      this.pictureKostky = new System.Windows.Forms.PictureBox();
      this.avPanel1 = new CYVETO.WinControls.Agendy.panelSpusteneAgendy();
      this.avPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblHidden
      // 
      this.lblHidden.AutoSize = false;
      this.lblHidden.BackColor = System.Drawing.Color.White;
      this.lblHidden.Dock = System.Windows.Forms.DockStyle.Left;
      this.lblHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
      this.lblHidden.ForeColor = System.Drawing.SystemColors.Info;
      this.lblHidden.Name = "lblHidden";
      this.lblHidden.Size = new System.Drawing.Size(24, 324);
      this.lblHidden.TabIndex = 0;
      this.lblHidden.Text = ".";
      this.lblHidden.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblHidden.Visible = false;
      this.lblHidden.MouseHover += new System.EventHandler(this.lblHidden_MouseHover);
      this.lblHidden.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblHidden_MouseUp);
      this.lblHidden.DoubleClick += new System.EventHandler(this.lblHidden_MouseHover);
      // 
      // pictureAgendy
      // 
      this.pictureAgendy.Location = new System.Drawing.Point(0, 0);
      this.pictureAgendy.Name = "pictureAgendy";
      this.pictureAgendy.Size = new System.Drawing.Size(23, 181);
      this.pictureAgendy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Normal;
      this.pictureAgendy.TabIndex = 1;
      this.pictureAgendy.TabStop = false;
      this.pictureAgendy.Visible = false;
      this.pictureAgendy.MouseHover += new System.EventHandler(this.lblHidden_MouseHover);
      this.pictureAgendy.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblHidden_MouseUp);
      this.pictureAgendy.DoubleClick += new System.EventHandler(this.lblHidden_MouseHover);
      // 
      // pictureKostky
      // 
      this.pictureKostky.Location = new System.Drawing.Point(0, 0);
      this.pictureKostky.Name = "pictureKostky";
      this.pictureKostky.Size = new System.Drawing.Size(24, 24);
      this.pictureKostky.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureKostky.TabIndex = 1;
      this.pictureKostky.TabStop = false;
      this.pictureKostky.Visible = false;
      // 
      // avPanel1
      // 
      this.avPanel1.BackColor = System.Drawing.SystemColors.Window;
      this.avPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                            this.pictureAgendy,
                                                                            this.pictureKostky,
                                                                            this.lblHidden});
      this.avPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.avPanel1.Name = "avPanel1";
      this.avPanel1.Size = new System.Drawing.Size(104, 328);
      this.avPanel1.TabIndex = 0;
      // 
      // SeznamSpustenychAgend
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.avPanel1});
      this.Name = "SeznamSpustenychAgend";
      this.Size = new System.Drawing.Size(104, 328);
      this.avPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private void lblHidden_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Only the left button expands the panel; other buttons leave it collapsed.
      if (e.Button == MouseButtons.Left)
      {
        ZobrazSe();
      }
    }

    private void lblHidden_MouseHover(object sender, EventArgs e)
    {
      ZobrazSe();
    }

    /// <summary>
    /// Acts only when OnOtevriSeznamAgend has a handler; after that handler runs, the panel
    /// collapses if auto-hide is on.
    /// </summary>
    private void otevriSezAgend_SelectEvent(string uid)
    {
      if (otevriSeznamAgendHandler != null)
      {
        this.otevriSeznamAgendHandler();
        if (jeSchovan == true)
        {
          this.SkryjSe();
        }
      }
    }

    
    /// <summary>
    /// These explicit interface members forward to the control's own DockChanged event and Visible
    /// property.
    /// </summary>
    event System.EventHandler ISeznamSpustenychAgend.DockChanged
    {
      add
      {
        this.DockChanged += value;
      }

      remove
      {
        this.DockChanged -= value;
      }
    }

    bool ISeznamSpustenychAgend.Visible
    {
      get
      {
        return this.Visible;
      }

      set
      {
        this.Visible = value;
      }
    }

	}
}
