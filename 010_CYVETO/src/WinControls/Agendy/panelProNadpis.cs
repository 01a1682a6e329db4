/*
 * Draws a title strip above an agenda, with a right-aligned close button whose click is re-raised
 * as CloseClick. Callers report data loading and agenda assembly through the NastavProbiha…
 * methods. These store flags and repaint, and OnPaint builds the title with a status suffix and
 * picks colours from LightMode and the client visual style. OdstranSiObjekty unhooks handlers and
 * empties the image list and items. Once it has run, painting and both state setters do nothing.
 * Dispose runs it if that has not yet happened and the application is not closing.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Basic.Agendy;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace CYVETO.WinControls.Agendy
{
  /// <summary>
  /// Panel ktery je nad agendou
  /// </summary>
  internal class panelProNadpis : ToolStrip, IOdstranSiObjekty
  {
    /// <summary>
    /// Read on every paint, so a change shows only after the next repaint.
    /// </summary>
    public string NadpisNadAgendou = "";

    /// <summary>
    /// ImageIndex 0 is the normal image; index 1 is the pressed image, which exists only outside
    /// LightMode.
    /// </summary>
    private ToolStripButton tb;

    #region IOdstranSiObjekty Members

    public void OdstranSiObjekty()
    {
      // The flag is set first so OnPaint and the setters stop even if a later step throws; each
      // step has its own try so one failure does not skip the rest.
      odstranSiObjektyVolano = true;

      try
      {
        tb.Click -= tb_Click;
        // Mirrors the constructor, where mouse handlers are attached only outside LightMode.
        if (!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
        {
          tb.MouseDown -= tb_MouseDown;
          tb.MouseUp -= tb_MouseUp;
          tb.MouseLeave -= tb_MouseLeave;
        }
      }
      catch (Exception err)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(err);
      }
      

      try
      {
        ImageList.Images.Clear();
      }
      catch (Exception err)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(err);
      }
      
      try
      {
        // Any failure while dropping the image list is ignored without reporting.
        ImageList = null;
      }
      catch { }

      try
      {
        Items.Clear();
      }
      catch (Exception err)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(err);
      }
    }

    protected bool odstranSiObjektyVolano;
    /// <summary>
    /// Backing delegate for CloseClick.
    /// </summary>
    private EventHandler fo;
    private bool probihaNacitani;
    /// <summary>
    /// Recreated during each paint and disposed at the end of OnPaint.
    /// </summary>
    private SolidBrush sb;
    /// <summary>
    /// Created lazily on the first paint with a size that is non-zero, then kept.
    /// </summary>
    private Font fnt;

    public bool OdstranSiObjektyVolano
    {
      get { return odstranSiObjektyVolano; }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        // Cleanup is skipped during application shutdown or when it has already run.
        if (!Enviroment.ZaviraniAplikaceZahajenoB && !odstranSiObjektyVolano)
        {
          OdstranSiObjekty();
        }
      }
      catch (Exception err)
      {
        CYVETOErrors.UserErrorsDeveloperOnly(err);
      }
      

      Events.Dispose();

      base.Dispose(disposing);
    }
    #endregion

    private bool zvyraznitTextAOstatni = true;
    /// <summary>
    /// Same default that NastavProbihaNacitaniVlakno falls back to for null or empty text.
    /// </summary>
    private string textProNacitani = " [probíhá načítání dat agendy]";
    /// <summary>
    /// Starts true, so the title carries the opening suffix until
    /// NastavProbihaSestaveniAgendy(false) is called.
    /// </summary>
    private bool probihaSestaveniAgendy = true;


    public panelProNadpis()
    {
      // The image list is set up before the button is added, because the button picks its image by
      // ImageIndex.
      ImageList = new ImageList();
      ImageList.ColorDepth = ColorDepth.Depth24Bit;

      // LightMode uses one 19 px image; otherwise two 21 px images are loaded, normal then
      // pressed, for the mouse handlers to swap.
      if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
      {
        ImageList.ImageSize = new Size(19, 19);
        ImageScalingSize = new Size(19, 19);
        Padding = new Padding(0, 0, 15, 0);

        ImageList.Images.Add(IcoManager.LoadBitmapFromResource("Images", "CloseButtonLight.bmp"));
      }
      else
      {
        ImageList.ImageSize = new Size(21, 21);
        ImageScalingSize = new Size(21, 21);
        Padding = new Padding(0, 3, 15, 3);

        ImageList.Images.Add(IcoManager.LoadBitmapFromResource("Images", "CloseButton1.bmp"));
        ImageList.Images.Add(IcoManager.LoadBitmapFromResource("Images", "CloseButton3.bmp"));
      }

      tb = new ToolStripButton();
      tb.Alignment = ToolStripItemAlignment.Right;
      tb.ImageIndex = 0;
      tb.Click += tb_Click;
      if (!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
      {
        tb.MouseDown += tb_MouseDown;
        tb.MouseUp += tb_MouseUp;
        tb.MouseLeave += tb_MouseLeave;
      }

      Items.Add(tb);
    }

    public event EventHandler CloseClick
    {
      add { fo += value; }
      remove { fo -= value; }
    }

    

    private void tb_Click(object sender, EventArgs e)
    {
      // Raised with the panel as sender, not the button.
      if (fo != null) fo(this, new EventArgs());
    }

    private void tb_MouseLeave(object sender, EventArgs e)
    {
      tb.ImageIndex = 0;
    }

    private void tb_MouseUp(object sender, MouseEventArgs e)
    {
      tb.ImageIndex = 0;
    }

    private void tb_MouseDown(object sender, MouseEventArgs e)
    {
      tb.ImageIndex = 1;
    }

    public void NastavProbihaNacitani(bool probiha, string text, bool zvyraznitTextAOstatni)
    {
      // Only forwards; the target already handles calls from other threads.
      NastavProbihaNacitaniVlakno(probiha, text, zvyraznitTextAOstatni);
    }

    public void NastavProbihaNacitaniVlakno(bool probiha, string text, bool zvyraznitTextAOstatni)
    {
      if (odstranSiObjektyVolano == false)
      {
        // Non-empty text is wrapped with a leading space, e.g. "ukládání" becomes " [ukládání]".
        if (text != null && text != "")
          textProNacitani = " [" + text + "]";
        else
          textProNacitani = " [probíhá načítání dat agendy]";

        probihaNacitani = probiha;
        this.zvyraznitTextAOstatni = zvyraznitTextAOstatni;

        try
        {
          // From another thread, with a handle created, Refresh is queued asynchronously; in every
          // other case, including no handle yet, it runs directly.
          if (IsHandleCreated && InvokeRequired)
          {
            BeginInvoke(new WinControls.Utils.InvokeDelegates.EmptyDelegate(this.Refresh), null);
          }
          else
          {
            Refresh();
          }
        }
        catch (Exception err)
        {
          // Only errors whose inner exception exists and is not an ArgumentException are reported;
          // all others are swallowed.
          if (err.InnerException != null && (err.InnerException is System.ArgumentException) == false)
          {
            CYVETOErrors.UserErrors(err, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
          }
        }
      }
    }

    public void NastavProbihaSestaveniAgendy(bool probiha)
    {
      if (odstranSiObjektyVolano == false)
      {
        // The close button stays disabled while the agenda is being assembled.
        tb.Enabled = !probiha;
        probihaSestaveniAgendy = probiha;
        // While loading is flagged, the loading suffix takes precedence in OnPaint, so no repaint
        // is needed.
        if (!probihaNacitani)
          Refresh();
      }
    }

    Color colorComputeForNadpis;

    protected override void OnPaint(PaintEventArgs e)
    {
      if (odstranSiObjektyVolano == false)
      {
        base.OnPaint(e);

        int i = Width;
        int j = Height;

        // Drawing is skipped at zero size, but the brush cleanup below still runs.
        if (j > 0 && i > 0)
        {
          if (fnt == null)
          {
            if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
              fnt = new Font("Arial CE", 12, FontStyle.Bold, GraphicsUnit.Point, 238);
            else
              fnt = new Font("Comic Sans MS", 16, FontStyle.Italic |FontStyle.Bold, GraphicsUnit.Point, 238);
          }

          string str = NadpisNadAgendou;
          // The status suffix appears only outside LightMode, and loading wins over assembly.
          if (!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
          {
            if (probihaNacitani)
              str += textProNacitani;
            else if (probihaSestaveniAgendy)
              str += " [probíhá otevírání agendy]";
          }
          
          if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.LightMode)
          {
            BackColor = System.Drawing.SystemColors.ActiveCaption;
            sb = new SolidBrush(System.Drawing.SystemColors.ActiveCaptionText);
            // Centres the text, then shifts it 35 px left: width 600 and text width 200 give 300 -
            // 35 - 100 = 165.
            e.Graphics.DrawString(str, fnt, sb, new Point(i / 2 - 35 - Convert.ToInt32(e.Graphics.MeasureString(str, fnt).Width)/2, 3));

          }
          else
          {
            switch (Enviroment.VisualStyleClient)
            {
              case Enviroment.VisualStyleEnum.ExpressionsDarkTeal:
              case Enviroment.VisualStyleEnum.ExpressionsBlue:
                // Highlight colours apply only when highlighting is requested and loading or
                // assembly is in progress.
                if (zvyraznitTextAOstatni == false || (probihaNacitani == false && probihaSestaveniAgendy == false))
                {
                  sb = new SolidBrush(Color.LightYellow);
                  colorComputeForNadpis = AvStyle.NadpisNadAgendouColor;
                }
                else
                {
                  sb = new SolidBrush(Color.WhiteSmoke);
                  colorComputeForNadpis = Color.FromArgb((int)200, AvStyle.ProbihaNacitaniDatColor);
                }
                // Two offset passes in the base colour form an outline around the final pass drawn
                // at (39,-2).
                e.Graphics.DrawString(str, fnt, sb, new Point(41, 0));
                e.Graphics.DrawString(str, fnt, sb, new Point(39, -2));
                // The first brush is released before being replaced; the last one is released
                // after the switch.
                sb.Dispose();
                sb = new SolidBrush(colorComputeForNadpis);
                e.Graphics.DrawString(str, fnt, sb, new Point(39, -2));
                break;
              case Enviroment.VisualStyleEnum.ExpressionsBrown:
                // This style signals state through the background colour, not the text colour.
                if (zvyraznitTextAOstatni == false || (probihaNacitani == false && probihaSestaveniAgendy == false))
                  BackColor = System.Drawing.Color.Teal;
                else
                  BackColor = System.Drawing.Color.Red;

                sb = new SolidBrush(Color.White);
                e.Graphics.DrawString(str, fnt, sb, new Point(39, -2));
                break;
              default:
                if (zvyraznitTextAOstatni == false || (probihaNacitani == false && probihaSestaveniAgendy == false))
                  BackColor = System.Drawing.SystemColors.InactiveCaption;
                else
                  BackColor = Color.FromArgb((int)200, AvStyle.ProbihaNacitaniDatColor);

                sb = new SolidBrush(System.Drawing.SystemColors.ActiveCaptionText);
                e.Graphics.DrawString(str, fnt, sb, new Point(39, -2));
                break;
            }
          }
        }

        // Brushes are never kept between paints.
        if (sb != null) sb.Dispose();
        sb = null;
      }
    }
  }
}
