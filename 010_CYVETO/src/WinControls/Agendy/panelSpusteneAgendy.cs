/*
 * Paints a panel's background according to the client's visual style. When the style is CalmLight
 * or Office2010 and the application display mode is CalmLight, it stretches a shared bitmap across
 * the panel. Under those two styles in any other display mode, it fills a two-color gradient whose
 * direction follows the side set through NastavSmerGradientu. Any other style paints as the base
 * panel. The constructor picks the border and loads the bitmap, and every resize forces a repaint
 * so the gradient is rebuilt for the new size.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	internal class panelSpusteneAgendy : AvPanel
	{
        private System.Drawing.Rectangle bckRectangle;               //Bounding box of background
		private LinearGradientBrush bckGradient;
        /// <summary>
        /// Static, so all instances share it; it is loaded only once, by the first constructor that
        /// runs in CalmLight display mode.
        /// </summary>
        private static System.Drawing.Image imgBackground;
        /// <summary>
        /// Selects the gradient direction in OnPaint; the default Left falls through to the
        /// switch's default case.
        /// </summary>
        private DockStyle zarovnaniSeznamuSpustenychAgend = System.Windows.Forms.DockStyle.Left;


		/// <summary>
		/// Konstruktor.
		/// </summary>
		public panelSpusteneAgendy()
		{
            // No border under the Office2010 and CalmLight styles, so the painted background
            // reaches the edges; Fixed3D otherwise.
            if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.Office2010 || CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.CalmLight)
            {
                BorderStyle = BorderStyle.None;
            }
            else
                BorderStyle = BorderStyle.Fixed3D;

            // The gradient rectangle is taken from the current Width and Height, so it must be
            // repainted whenever the size changes.
            this.Resize += new EventHandler(panelSpusteneAgendy_Resize);

            //Load image that will be used as background of left panel
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni == CYVETO.Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.CalmLight)
            {
                if (imgBackground == null)
                    imgBackground = CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\tabBackground.bmp");

                this.BackColor = System.Drawing.Color.FromArgb(227, 238, 251);
            }
		}

        void panelSpusteneAgendy_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.CalmLight ||
                CYVETOFramework.Enviroment.VisualStyleClient == CYVETOFramework.Enviroment.VisualStyleEnum.Office2010)
            {
                // The bitmap keeps its own height and is stretched only horizontally, to the panel
                // width plus 20 pixels.
                if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni == CYVETO.Prizpusobeni.CYVETOAplication.CYVETOTypZobrazeni.CalmLight)
                    e.Graphics.DrawImage(imgBackground, 0, 0, this.Width + 20, imgBackground.Height);
                else
                {
                    int width = this.Width;
                    // Clamped to at least 1 because LinearGradientBrush rejects an empty
                    // rectangle, as happens with a collapsed panel.
                    if (width <= 0)
                        width = 1;
                    int height = this.Height;
                    if (height <= 0)
                        height = 1;
                    bckRectangle = new System.Drawing.Rectangle(
                        0, 0, width, height);
                    // In each case the middle color lands on the docked edge. For example, Left
                    // runs from middle to light going left to right, while Right runs from light
                    // to middle.
                    switch (zarovnaniSeznamuSpustenychAgend)
                    {
                        case DockStyle.Right:
                            bckGradient = new LinearGradientBrush(bckRectangle,
                            AvStyle.GradientLightColor, AvStyle.GradientMidleColor,
                            LinearGradientMode.Horizontal);
                            break;
                        case DockStyle.Top:
                            bckGradient = new LinearGradientBrush(bckRectangle,
                            AvStyle.GradientMidleColor, AvStyle.GradientLightColor,
                            LinearGradientMode.Vertical);
                            break;
                        case DockStyle.Bottom:
                            bckGradient = new LinearGradientBrush(bckRectangle,
                            AvStyle.GradientLightColor, AvStyle.GradientMidleColor,
                            LinearGradientMode.Vertical);
                            break;
                        default:
                            bckGradient = new LinearGradientBrush(bckRectangle,
                            AvStyle.GradientMidleColor, AvStyle.GradientLightColor,
                            LinearGradientMode.Horizontal);
                            break;
                    }

                    e.Graphics.FillRectangle(bckGradient, bckRectangle);
                    
                    System.Drawing.Pen pen = new System.Drawing.Pen(AvStyle.GradientDarkColor, 2);
                    e.Graphics.DrawRectangle(pen, bckRectangle);
                }
            }
            else
                base.OnPaint(e);
        }

        /// <summary>
        /// Only stores the side; the new direction shows up at the next paint.
        /// </summary>
        public void NastavSmerGradientu (DockStyle zarovnaniSeznamuSpustenychAgend)
        {
            this.zarovnaniSeznamuSpustenychAgend = zarovnaniSeznamuSpustenychAgend;
        }
	}
}
