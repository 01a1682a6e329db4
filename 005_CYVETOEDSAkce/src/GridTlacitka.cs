/*
 * User control with two buttons that add or delete a row in an attached GridPredek. Init must run
 * first, because both click handlers do nothing while no grid is attached.
 */
using System;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Tlačítka pro přidání a smazání řádku gridu záložky.
    /// </summary>
    public class GridTlacitka : AvUserControl
    {
        private GridPredek grid;
        private Button btnPridat;
        private Button btnSmazat;

        public GridTlacitka()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Připojí grid, se kterým tlačítka pracují; dataFormu předá gridu.
        /// </summary>
        public void Init(cDataFormu dataFormu, GridPredek grid)
        {
            this.grid = grid;
            // The form data reaches the grid only through this call.
            grid.Init(dataFormu);
        }

        private void btnPridat_Click(object sender, EventArgs e)
        {
            if (this.grid != null)
            {
                this.grid.PridatRadek();
                // Only the add handler sets the changed flag here.
                this.grid.NastavZmeneno(true);
            }
        }

        private void btnSmazat_Click(object sender, EventArgs e)
        {
            if (this.grid != null)
            {
                this.grid.SmazatRadek();
            }
        }

        /// <summary>
        /// Add sits above Delete in a 79-pixel-wide column.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPridat = new Button();
            this.btnSmazat = new Button();
            this.SuspendLayout();
            // 
            // btnPridat
            // 
            this.btnPridat.Location = new System.Drawing.Point(3, 3);
            this.btnPridat.Name = "btnPridat";
            this.btnPridat.Size = new System.Drawing.Size(73, 23);
            this.btnPridat.TabIndex = 0;
            this.btnPridat.Text = "Přidat";
            this.btnPridat.Click += new EventHandler(this.btnPridat_Click);
            // 
            // btnSmazat
            // 
            this.btnSmazat.Location = new System.Drawing.Point(3, 32);
            this.btnSmazat.Name = "btnSmazat";
            this.btnSmazat.Size = new System.Drawing.Size(73, 23);
            this.btnSmazat.TabIndex = 1;
            this.btnSmazat.Text = "Smazat";
            this.btnSmazat.Click += new EventHandler(this.btnSmazat_Click);
            // 
            // GridTlacitka
            // 
            this.Controls.Add(this.btnPridat);
            this.Controls.Add(this.btnSmazat);
            this.Name = "GridTlacitka";
            this.Size = new System.Drawing.Size(79, 150);
            this.ResumeLayout(false);
        }
    }
}
