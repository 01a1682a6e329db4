/*
 * Shows error details as "label: value" lines in one read-only, multi-line, docked text box. The
 * constructor writes eight lines in a fixed order. Derived tabs append more lines through
 * PridejUdaj after it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Záložka okna chyby (frmShowError) s údaji o obecné chybě.
    /// </summary>
    public class uExceptionGeneral : UserControl
    {
        protected TextBox txtUdaje;

        public uExceptionGeneral(string file, string line, string method, string exceptionHeader,
            string message, string exceptionType, string session, string serverWithPort)
        {
            // This must come first: txtUdaje is created only in InitializeComponent, and the
            // appends below use it.
            InitializeComponent();
            PridejUdaj("Agenda", exceptionHeader);
            PridejUdaj("Chyba", message);
            PridejUdaj("Typ chyby", exceptionType);
            PridejUdaj("Metoda", method);
            PridejUdaj("Soubor", file);
            PridejUdaj("Řádek", line);
            PridejUdaj("Session", session);
            PridejUdaj("Server", serverWithPort);
        }

        /// <summary>
        /// Přidá řádek "popis: hodnota" do údajů o chybě.
        /// </summary>
        protected void PridejUdaj(string popis, string hodnota)
        {
            // A null value concatenates as an empty string, so the line still appears as "label:
            // ".
            txtUdaje.AppendText(popis + ": " + hodnota + Environment.NewLine);
        }

        private void InitializeComponent()
        {
            this.txtUdaje = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtUdaje
            // 
            this.txtUdaje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUdaje.Location = new System.Drawing.Point(0, 0);
            this.txtUdaje.Multiline = true;
            this.txtUdaje.Name = "txtUdaje";
            this.txtUdaje.ReadOnly = true;
            this.txtUdaje.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtUdaje.Size = new System.Drawing.Size(400, 200);
            this.txtUdaje.TabIndex = 0;
            this.txtUdaje.WordWrap = false;
            // 
            // uExceptionGeneral
            // 
            this.Controls.Add(this.txtUdaje);
            this.Name = "uExceptionGeneral";
            this.Size = new System.Drawing.Size(400, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
