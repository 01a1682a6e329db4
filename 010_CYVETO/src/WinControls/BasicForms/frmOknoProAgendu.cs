/*
 * Hosts one agenda (a list with its menu) in its own window, opened either from a list control's
 * button, from a parameter definition, or directly. The static SpustAgendu overloads create the
 * form, attach the calling list or definition, and pass the form to Agendy.SpustAgendu.
 * ZapojAgenduDoObehu then wraps the agenda's list in an AvFramesSeznamDetail and registers the
 * form in a static table keyed by agenda ID. Static lastX/lastY offset each new window by 30
 * pixels, and the offset is undone on close. The "Vložit do formuláře" item writes the selected
 * row's id back into the calling list's Key.
 */
using System;
using System.Collections.Generic;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;
using CYVETO.Client;
using CYVETO.WinControls.Interfaces;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.BasicForms
{
    /// <summary>
    /// Trida pro okna, kde se zobrazuje seznam. V tomto okne se zobrazi seznam a je zde attachnuto menu.
    /// </summary>
    public class frmOknoProAgendu : AvForm, IFormProAgendu
    {
        #region elements
        private AvMenuStrip mainMenu1;

        private AvMenuItem mnuKonec;

        private AvMenuItem mnuKonecAVloz;
        private AvMenuItem mnuSoubor;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Fields
        /// <summary>
        /// Shared by all instances: the position of the next new window. The constructor advances
        /// it and predUzavrenim steps it back.
        /// </summary>
        internal static int lastX = 100;
        internal static int lastY = 100;

        /// <summary>
        /// Agenda hosted by this form. It is cleared on close so that late loading events are
        /// ignored.
        /// </summary>
        private PraAgenda mojeAgenda;
        /// <summary>
        /// List control that opened this agenda. When set, it receives the chosen id and is
        /// refreshed on exit.
        /// </summary>
        private AvCiselnik mujCiselnik;
        private DefiniceParametruProAgendu mojeDefinice;
        #endregion

        #region konstruktor a pomocne
        public frmOknoProAgendu()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Reading LastX/LastY clamps the fields before use. Only then are the raw fields
            // advanced. For example, the first form opens at (100,100) and the second at
            // (130,130). Once lastX reaches 500, it becomes 530 here, but the getter clamps it
            // back to 500, so later windows stack at 500.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(LastX, LastY);
            lastX += 30;
            lastY += 30;
        }

        /// <summary>
        /// Start position X for a new Agenda form(dynamic)
        /// </summary>
        public static int LastX
        {
            // Clamps to the range 90..500 and stores the clamped value back into the field, so
            // reading the property changes the shared state.
            get
            {
                lastX = Math.Max(lastX, 90);
                lastX = Math.Min(lastX, 500);
                return lastX;
            }
        }

        /// <summary>
        /// Start position Y for a new Agenda form(dynamic)
        /// </summary>
        public static int LastY
        {
            get
            {
                lastY = Math.Max(lastY, 90);
                lastY = Math.Min(lastY, 500);
                return lastY;
            }
        }
        /// <summary>
        /// Method for start agenda, which was called by a number of a list (for Etiketa)
        /// </summary>
        /// <param name="ciselnik"></param>
        public static void SpustAgendu(AvCiselnik ciselnik)
        {

            // The agenda number comes from the list's button. The list's current Key is copied
            // into the parameters as the record to open, when parameters exist.
            string cisloAgenty = ciselnik.GetIdProAgenduNaCudliku();
            frmOknoProAgendu form = new frmOknoProAgendu();
            // Setting MujCiselnik enables the insert menu item.
            form.MujCiselnik = ciselnik;
            if (ciselnik.ParametryProAgendu != null)
            {
                ciselnik.ParametryProAgendu.IdZaznamuVCiselniku = ciselnik.Key;
            }
            IDefiniceAgendy agenda = AvSeznamDefinovanychAgend
                .VratDefiniciAgendy(cisloAgenty);
            //zde se spustaji ony agendy z ciselnku ... :
            CYVETO.Client.Agendy.SpustAgendu(agenda, form, ciselnik
                .ParametryProAgendu);
        }


        /// <summary>
        /// metoda pro zobrazeni agendy, ktera byla vizualizovana definicni agendou
        /// </summary>
        /// <param name="definice"></param>
        public static void SpustAgendu(DefiniceParametruProAgendu definice)
        {
            // A definition-driven window does not come from a list, so OknoProCiselnik=false
            // enables the insert item. That handler then reports OK through the definition.
            frmOknoProAgendu form = new frmOknoProAgendu();
            form.mojeDefinice = definice;
            form.OknoProCiselnik = false;
            CYVETO.Client.Agendy.SpustAgendu(definice.Agenda, form);

        }

        public bool OknoProCiselnik
        {
            get { return oknoProCiselnik; }
            // Only false enables the insert item. Setting it back to true does not disable the
            // item again.
            set
            {
                oknoProCiselnik = value;
                if (!oknoProCiselnik)
                {
                    mnuKonecAVloz.Enabled = true;
                }
            }
        }


        /// <summary>
        /// metoda pro zobrazeni nemodalnich agend (alarms, explorer )
        /// </summary>
        public static void SpustAgendu(PraAgenda agenda)
        {
            // Neither a list nor a definition is attached, so the insert item stays disabled.
            frmOknoProAgendu form = new frmOknoProAgendu();
            CYVETO.Client.Agendy.SpustAgendu(agenda, form);
        }

        /// <summary>
        /// Yize ukazu cudlik
        /// </summary>
        /// <param name="ciselnik"></param>
        public static void ZviditelniCudlikNaCiselniku(AvCiselnik ciselnik)
        {
            ZviditelniCudlikNaCiselniku(ciselnik, null);
        }

        /// <summary>
        /// Yize ukazu cudlik
        /// </summary>
        /// <param name="ciselnik">list</param>
        /// <param name="parametryProAgendu">parameters for agend start </param>
        public static void ZviditelniCudlikNaCiselniku(AvCiselnik ciselnik, DefiniceParametruProAgendu parametryProAgendu)
        {
            // The handler is static, so no form exists until the button is pressed.
            // ciselnik_ButtonPressed then creates one through SpustAgendu.
            ciselnik.ButtonPressed += new EventHandler(ciselnik_ButtonPressed);
            ciselnik.ParametryProAgendu = parametryProAgendu;
            ciselnik.AddButton();
        }

        /// <summary>
        /// sender must be the AvCiselnik that raised ButtonPressed. Any exception is reported
        /// through CYVETOErrors with the session's ID and login name, and is not rethrown.
        /// </summary>
        private static void ciselnik_ButtonPressed(object sender, EventArgs e)
        {
            try
            {
                AvCiselnik ciselnik = (AvCiselnik)sender;
                SpustAgendu(ciselnik);
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        public AvCiselnik MujCiselnik
        {
            get { return mujCiselnik; }
            set
            {
                mujCiselnik = value;
                if (mujCiselnik != null)
                {
                    mnuKonecAVloz.Enabled = true;
                }
            }
        }

        public DefiniceParametruProAgendu MojeDefinice
        {
            get { return mojeDefinice; }
            set { mojeDefinice = value; }
        }

        /// <summary>
        /// Acts only when this form is registered under id and id is its own agenda. It then
        /// switches the frame, shows the waiting window tied to GuidProFrmWorking or hides it, and
        /// shows the form modally again. A registered id of another agenda does nothing.
        /// </summary>
        public void SwitchTo(string id)
        {
            if (seznamOkenAgend[id] != null)
            {
                if (id == agendaID)
                {
                    sd.SwitchTo(agendaID);
                    if (this.mojeAgenda != null &&
                        mojeAgenda.GuidProFrmWorking != null && mojeAgenda.GuidProFrmWorking != "")
                    {
                        CekaciOkno.ShodOkno(mojeAgenda.GuidProFrmWorking);
                    }
                    else
                    {
                        CekaciOkno.IsHidden = true;
                    }
                    this.ShowDialog();
                }
            }
            else
            {
                AvMessageBox.Show("Agenda je již spuštěna v hlavním okně.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Does nothing. Unregistering happens in predUzavrenim when the form closes.
        /// </summary>
        public void ZavriAgendu(string id)
        {
        }

        /// <summary>
        /// Row preselection needs all of the following: a calling list with a non-empty Key,
        /// parameters that request selection after opening, and an agenda list implementing
        /// ISeznamSCudlySeVsemaVlastnostma.
        /// </summary>
        public void ZapojAgenduDoObehu(PraAgenda agenda)
        {
            mojeAgenda = agenda;
            if (mujCiselnik != null &&
                mujCiselnik.Key != null && mujCiselnik.Key != "" &&
                mujCiselnik.ParametryProAgendu != null &&
                mujCiselnik.ParametryProAgendu.NastavitPoOtevreniZaznamZCiselniku &&
                mojeAgenda.Seznam != null && mojeAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma
                )
            {
                //z toho vyplyva ej fakt, ze sa musi pouzivat len ISeznamSCudlySeVsemaVlastnostma
                ISeznamSCudlySeVsemaVlastnostma data = (ISeznamSCudlySeVsemaVlastnostma)mojeAgenda.Seznam;
                // The list must also implement IDataGridProAgendu, or this cast throws. While data
                // is still loading, selection waits for the loading event.
                if (((IDataGridProAgendu)data).ProbihaNacitaniDat)
                {
                    data.ProbihaNacitaniDatEvent += new ProbihaNacitaniDatDelegate(mojeAgenda_ProbihaNacitaniDatEvent);
                }
                else
                {
                    oznacRadek();
                }
            }

            agenda.JeSpustenaModalne = true;

            agendaID = agenda.ID;
            // predUzavrenim undoes the registration done at the end of this method.
            this.Closed += new EventHandler(predUzavrenim);
            sd = new AvFramesSeznamDetail();
            sd.UID = agendaID;
            sd.thisform = this;
            sd.ControlProAddToToolbar = this;
            sd.AddToSeznam((Control)agenda.Seznam, agendaID);
            if (agenda.AvMenu != null)
            {
                sd.AddToGridMenu(agenda.AvMenu, agendaID);
            }

            if (agenda.NadpisNadAgendou != null)
            {
                this.Text = agenda.NadpisNadAgendou;
            }

            this.Controls.Add(sd);
            // Moving sd to the front of the z-order makes it lay out after the other docked
            // controls, so Fill takes the space they leave.
            sd.BringToFront();
            sd.Dock = DockStyle.Fill;
                
            agenda.ConnectionForStatusBar = sd.StatusBar;
            sd.Visible = true;
            // Hashtable.Add throws if this agenda ID is already registered by another open form.
            seznamOkenAgend.Add(agendaID, this);
        }

        /// <summary>
        /// Acts only when loading has finished. It unsubscribes first, so the row is selected once
        /// even if loading runs again.
        /// </summary>
        void mojeAgenda_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
        {
            if (probihaNacitaniDat == false && mojeAgenda != null)
            {
                ((ISeznamSCudlySeVsemaVlastnostma)mojeAgenda.Seznam).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(mojeAgenda_ProbihaNacitaniDatEvent);
                oznacRadek();
            }
        }

        /// <summary>
        /// Selects the rows whose IDIdentifier column matches the calling list's Key.
        /// </summary>
        private void oznacRadek()
        {
            ISeznamSCudlySeVsemaVlastnostma seznam =
                        (ISeznamSCudlySeVsemaVlastnostma)mojeAgenda.Seznam;
            seznam.SelectRows(seznam.IDIdentifier, MujCiselnik.Key);
        }

        public void SaveOptionToXML(string uid)
        {
        }

        public void ReadOptionFromXML(string uid)
        {
        }

        /// <summary>
        /// Returns the single frame built in ZapojAgenduDoObehu, whatever uid is passed. It is null
        /// before that call.
        /// </summary>
        public AvFramesSeznamDetail VratFramesSeznamDetailAgendy(string uid)
        {
            return sd;
        }

        /// <summary>
        /// Refreshes the calling list and its dependent lists before closing, so they reflect
        /// changes made in the agenda.
        /// </summary>
        private void mnuKonec_Click(object sender, EventArgs e)
        {
            if (MujCiselnik != null)
            {
                MujCiselnik.RefreshDataSet();
                refreshniIDalsiCiselniky();
            }
            this.Close();
        }

        /// <summary>
        /// A failure is reported through CYVETOErrors and stops refreshing the remaining lists, but
        /// it does not stop the close that follows.
        /// </summary>
        private void refreshniIDalsiCiselniky()
        {
            //zde bude cist zavisle ciselniky
            try
            {
                if (this.mujCiselnik != null && this.mujCiselnik.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku != null)
                {
                    foreach (AvCiselnik ciselnik in mujCiselnik.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku)
                    {
                        ciselnik.RefreshDataSet();
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// A value of -1 in CurrentRowNumber means no row is selected, and then nothing is written
        /// back. Otherwise the row's "id" column, as a string, becomes the list's Key.
        /// </summary>
        private void mnuKonecAVloz_Click(object sender, EventArgs e)
        {
            if (MujCiselnik != null && mojeAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
            {
                ISeznamSCudlySeVsemaVlastnostma seznam =
                    (ISeznamSCudlySeVsemaVlastnostma)mojeAgenda.Seznam;
                //kdyz bude delat bordel
                if(seznam.CurrentRowNumber > -1)
                { 
                    MujCiselnik.RefreshDataSet();
                    refreshniIDalsiCiselniky();

                    string currentID = seznam.CurrentDataRow["id"].ToString();
                    MujCiselnik.Key = currentID;
                    this.Close();
                }
            }

            // This runs independently of the list branch. The definition is told OK, and the
            // window closes only if the definition asks for it.
            if (mojeDefinice != null)
            {
                mojeDefinice.DialogResult = CYVETO.Prizpusobeni.CYVETODialogResult.OK;
                if (mojeDefinice.ZavritOknoSAgendou)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// jmeno agendy(unikni proste)
        /// </summary>
        public String AgendaID
        {
            get { return agendaID; }
        }

        /// <summary>
        /// Reverses the constructor's 30-pixel step and removes this form from the shared table.
        /// Clearing mojeAgenda makes any loading event that is still pending a no-op.
        /// </summary>
        private void predUzavrenim(object sender, EventArgs e)
        {
            lastX -= 30;
            lastY -= 30;
            seznamOkenAgend.Remove(agendaID);
            if (mojeAgenda != null && mojeAgenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
            {
                ((ISeznamSCudlySeVsemaVlastnostma)mojeAgenda.Seznam).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(mojeAgenda_ProbihaNacitaniDatEvent);
            }
            mojeAgenda = null;
            CYVETO.Client.Agendy.
                ZavriAgendu(CYVETO.Client.Agendy.SpusteneAgendy[agendaID],
                this);
        }

        public void RefreshniZahlaviAplikacePriZavPoslAg()
        {
        }
        #endregion

        #region kod do menu
        /// <summary>
        /// Inserts at the counter position, capped at the item count. For example, with only Soubor
        /// present, the first item goes at min(2,1)=1 and the counter becomes 3. The second goes at
        /// min(3,2)=2, so added items keep their order after Soubor.
        /// </summary>
        public virtual void PrihodItemDoMenu(object mi)
        {
            mainMenu1.Add
                (Math.Min(pocatecniPoziceProPridaniPolozkuMenu,
                    mainMenu1.Items.Count), (AvMenuItem)mi);
            pocatecniPoziceProPridaniPolozkuMenu++;
        }

        protected int pocatecniPoziceProPridaniPolozkuMenu = 2;


        /// <summary>
        /// The counter never goes below 0, even if more items are removed than were added.
        /// </summary>
        public virtual void OdeberItemZMenu(object mi)
        {
            mainMenu1.MenuItems.Remove((AvMenuItem)mi);
            pocatecniPoziceProPridaniPolozkuMenu--;
            if (pocatecniPoziceProPridaniPolozkuMenu < 0)
            {
                pocatecniPoziceProPridaniPolozkuMenu = 0;
            }
        }

        /// <summary>
        /// Shared by all instances: agenda ID mapped to the form hosting it. SwitchTo checks it,
        /// and predUzavrenim removes the entry.
        /// </summary>
        private static Hashtable seznamOkenAgend = new Hashtable();
        private string agendaID;
        /// <summary>
        /// True by default. Only the definition overload of SpustAgendu sets it to false.
        /// </summary>
        private bool oknoProCiselnik = true;
        private AvFramesSeznamDetail sd;
        #endregion

        #region dispose and initialize
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new CYVETO.WinControls.Basic.AvMenuStrip();
            this.mnuSoubor = new CYVETO.WinControls.Basic.AvMenuItem();
            this.mnuKonec = new CYVETO.WinControls.Basic.AvMenuItem();
            this.mnuKonecAVloz = new CYVETO.WinControls.Basic.AvMenuItem();
            // 
            // mnuSoubor
            // 
            this.mnuSoubor.Icon = null;
            this.mnuSoubor.MenuItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKonec,
            this.mnuKonecAVloz});
            this.mnuSoubor.ParentUID = null;
            this.mnuSoubor.Text = "&Soubor";
            this.mnuSoubor.UID = null;
            // 
            // mnuKonec
            // 
            this.mnuKonec.Icon = null;
            this.mnuKonec.ParentUID = null;
            this.mnuKonec.Text = "&Konec";
            this.mnuKonec.UID = null;
            this.mnuKonec.Click += new System.EventHandler(this.mnuKonec_Click);
            // 
            // mnuKonecAVloz
            // 
            this.mnuKonecAVloz.Icon = null;
            this.mnuKonecAVloz.ParentUID = null;
            this.mnuKonecAVloz.Text = "&Vložit do formuláře";
            this.mnuKonecAVloz.Enabled = false;
            this.mnuKonecAVloz.UID = null;
            this.mnuKonecAVloz.Click += new System.EventHandler(this.mnuKonecAVloz_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSoubor});

            this.Controls.Add(this.mainMenu1);
            // 
            // frmOknoProAgendu
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(704, 366);
            this.Name = "frmOknoProAgendu";
        }
        #endregion
        #endregion


    }//EO class frmOknoProAgendu
}//EO namespace CYVETO.WinControls.BasicForms
