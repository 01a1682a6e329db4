/*
 * Four AvCiselnik subclasses, each keyed by id. Each sets display and detail fields, popup columns
 * and a cache identifier, and calls Init with a list name. CiselnikPartner and CiselnikUTOperace
 * wrap their setup in try/catch and report errors in a message box. The other two let an exception
 * from their constructor reach the caller. CiselnikUTOperace also exposes properties whose setters
 * write matching extra load parameters into AdditionalParms.
 */
using System;
using CYVETO.WinControls.Custom;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRTZaznamAll: AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent is not called in this class, so components stays null and Dispose
        /// has nothing to dispose.
        /// </summary>
        public CiselnikRTZaznamAll()
        {
            KeyField = "id";
            DisplayField = "cisloDokladu";
            DetailField = "popis";
            AddPopupColumn("cisloDokladu", "Číslo dokladu", 80);
            AddPopupColumn("popis", "Popis", 150);


            // The cache identifier and the Init name are the same, and both are set before Init
            // runs.
            IDProCache = "cRTZaznam";
            Init("cRTZaznam");
           
        } // konec konstruktoru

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
    } // konec tridy CiselnikRTZaznamAll

    public class CiselnikPlatebniKalendarRadek : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Like CiselnikRTZaznamAll, this constructor skips InitializeComponent and has no
        /// try/catch, so a failure in Init reaches the code creating the control.
        /// </summary>
        public CiselnikPlatebniKalendarRadek()
        {

            KeyField = "id";
            DisplayField = "cisloRadku";
            DetailField = "datumSplatnosti";

            IDProCache = "cPlatebniKalendarRadek";

            AddPopupColumn("cisloRadku", "Číslo řádku", 20);
            AddPopupColumn("datumSplatnosti", "Datum Splatnosti", 100);


            Init("cPlatebniKalendarRadek");


        }// konec konstruktoru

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
    }// konec tridy Ciselnik PlatebniKalendarRadek

    public class CiselnikPartner : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikPartner()
        {
            try
            {


                InitializeComponent();
                // Width and DisplayWidth are set before Init, while the two popup columns are
                // added only after Init returns.
                this.Width = 296;
                DisplayWidth = 96;
                KeyField = "id";
                DisplayField = "kodPartnera";
                DetailField = "nazev";

                IDProCache = "cPartner";

                Init("cPartner");

                AddPopupColumn("kodPartnera", "Kód partnera", 30);
                AddPopupColumn("nazev", "Název", 30);

            }
            catch (Exception ex)
            {
                // If Init throws, the popup columns are not added; the error is shown and the
                // constructor returns normally.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } // konec konstruktoru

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
    } // konec trdy CiselnikPartner

    public class CiselnikUTOperace : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Backing fields for the properties below; each setter also writes its value into
        /// AdditionalParms.
        /// </summary>
        private string cModul_id;
        private string cSazbaDPHTyp_id;
        private bool typyDokladu;
        private bool uctyEvidenceDPH;
        private bool volnaOperace;
        private bool bezNasledneOperace;

        public CiselnikUTOperace()
        {
            try
            {
                InitializeComponent();
                KeyField = "id";
                DisplayField = "kodOperace";
                DetailField = "nazevOperace";
                IDProCache = "cUTOperace";
                Init("cUTCiselnikOperace");

                // Aktual is set to false only after Init has run.
                Aktual = false;

                AddPopupColumn("kodOperace", "Kód operace", 30);
                AddPopupColumn("nazevOperace", "Název operace", 80);
                AddPopupColumn("typOperace", "Typ operace", 30);
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } // konec konstruktoru

        public string CModul_id
        {
            get
            {
                return cModul_id;
            }
            set
            {
                cModul_id = value;
                // Null removes the cModul_id key; any other string, empty included, is added as
                // the parameter.
                if (value == null)
                {
                    SmazAdditionalParms("cModul_id");
                }
                else
                {
                    PridejAdditionalParms("cModul_id", value);
                }
            }
        } // konec property CModul_id

        public string CSazbaDPHTyp_id
        {
            get
            {
                return cSazbaDPHTyp_id;
            }
            set
            {
                cSazbaDPHTyp_id = value;
                if (value == null)
                {
                    SmazAdditionalParms("cSazbaDPHTyp_id");
                }
                else
                {
                    PridejAdditionalParms("cSazbaDPHTyp_id", value);
                }
            }
        } // konec property CSazbaDPHTyp_id

        public bool TypyDokladu
        {
            get
            {
                return typyDokladu;
            }
            set
            {
                typyDokladu = value;
                // Unlike the three bool properties below, false removes the typyDokladu key, so
                // only a true value is stored.
                if (value == false)
                {
                    SmazAdditionalParms("typyDokladu");
                }
                else
                {
                    PridejAdditionalParms("typyDokladu", value);
                }
            }
        } // konec property TypyDokladu

        public bool UctyEvidenceDPH
        {
            get
            {
                return uctyEvidenceDPH;
            }
            set
            {
                uctyEvidenceDPH = value;
                // Written on every set, false included, so once assigned the key stays present
                // with its current value. Example: UctyEvidenceDPH = false stores uctyEvidenceDPH
                // = false, whereas TypyDokladu = false removes its key. VolnaOperace and
                // BezNasledneOperace behave the same way as UctyEvidenceDPH.
                PridejAdditionalParms("uctyEvidenceDPH", value);
            }
        } // konec property UctyEvidenceDPH

        public bool VolnaOperace
        {
            get
            {
                return volnaOperace;
            }
            set
            {
                volnaOperace = value;
                PridejAdditionalParms("volnaOperace", value);
            }
        } // konec property VolnaOperace

        public bool BezNasledneOperace
        {
            get
            {
                return bezNasledneOperace;
            }
            set
            {
                bezNasledneOperace = value;
                PridejAdditionalParms("bezNasledneOperace", value);
            }
        } // konec property BezNasledneOperace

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
    } // konec třídy
} // konec namespacu Ciselniky
