/*
 * Combines a date text box and a time box into one control that reads and writes a single
 * DBDateTime through DatumCas, and applies session rights to itself. initPrvku builds and places
 * both child controls when the control is constructed. RefreshSecurityStatus asks
 * Session.Current.Rights about GuidProPravo, optionally with CondList, and sets Pristup; the
 * Pristup setter then enables or disables the whole control. Povinne, IsValid and the error
 * message members hold state for required-field warnings, which this code only stores and reports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Basic;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;


namespace CYVETO.WinControls.Basic
{
    [MDANameAttribute("CYVETOBasic:CYVETODateTimePicker")]
    public class AvDateTimePicker : AvUserControl, ICheckable, IAutofillControl, ISecurityWinControl
    {
        public static string ErrorMessageProNevyplnenyGlobal = "Některé povinné položky nejsou vyplněny.";
        public static string ErrorMessageToolTipProNevyplneneControlkyGlobal = "Špatně či neúplně vyplněno.";
        private AvTextBoxDatum textBoxDatum;
        private AvAbsTimeBox timePicker;
        private string guidProPravo;
        /// <summary>
        /// Starts as writable, so the control stays enabled until RefreshSecurityStatus or a caller
        /// sets a different access level.
        /// </summary>
        private Pristupnosti pristup = Pristupnosti.ZapisovaNO;
        private ConditionList condList;
        // Upozorneni Nevyplneny
        private bool povinne;
        private AvPictureBox pictureBoxProNevyplneny;
        /// <summary>
        /// Initialized from AvTextBox's shared message when the control is created, so later
        /// changes to that static field do not reach an existing instance.
        /// </summary>
        private string errorMessageProNevyplneny = AvTextBox.ErrorMessageProNevyplnenyGlobal;
        private bool nenastavovatNahodnouHodnotu;



        public AvDateTimePicker()
        {
            initPrvku();
        }

        /// <summary>
        /// Lays the two children side by side: the date box covers x 5 to 105 and the time box x
        /// 108 to 178, inside a 204 by 28 control. The constructor calls it before anything else,
        /// so both child fields are set before DatumCas or Text can be read.
        /// </summary>
        private void initPrvku()
        {
            textBoxDatum = new AvTextBoxDatum();
            timePicker = new AvAbsTimeBox();
            //
            // textBoxDatum
            //
            this.textBoxDatum.DalsiWhere = null;
            this.textBoxDatum.Location = new System.Drawing.Point(5, 4);
            this.textBoxDatum.ModAddParams = false;
            this.textBoxDatum.Name = "textBoxDatum";
            this.textBoxDatum.ObjektVyplneneHodnoty = null;
            this.textBoxDatum.PictureBoxProNevyplneny = null;
            this.textBoxDatum.ReadOnly = false;
            this.textBoxDatum.Size = new System.Drawing.Size(100, 20);
            this.textBoxDatum.TabIndex = 0;
            this.textBoxDatum.VsechnyVyrazy = false;

            //
            // timePicker
            //
            this.timePicker.AutoSize = true;
            this.timePicker.ShowUpDown = true;
            this.timePicker.Location = new System.Drawing.Point(108, 4);
            this.timePicker.Name = "timePicker";
            this.timePicker.Size = new System.Drawing.Size(70, 23);
            this.timePicker.TabIndex = 1;
            this.timePicker.BackColor = Color.Red;
            //
            // AvDateTimePicker
            //
            this.Controls.Add(this.textBoxDatum);
            this.Controls.Add(this.timePicker);
            this.Name = "AvDateTimePicker";
            this.Size = new System.Drawing.Size(204, 28);
        }
        #region vlastnosti pro caster

        public DBDateTime DatumCas
        {
            get
            {
                // Starts from the conversion of a null string; this value is returned unchanged
                // when the text box holds no date, whatever the time box shows.
                DBDateTime result = (DBDateTime)(string)null;
                if (!textBoxDatum.Datum.IsNull)
                {
                    // Takes only the day from the text box and adds the time box's value, so a day
                    // at midnight plus a SelectedTime of 14:30 gives that day at 14:30; any time
                    // part stored in the text box is dropped.
                    result = (DBDateTime)((DateTime)textBoxDatum.Datum).Date.Add(timePicker.SelectedTime);
                }
                return result;
            }
            set
            {
                if (!value.IsNull)
                {
                    this.timePicker.SelectedTime = value.ToDateTime().TimeOfDay;
                    this.textBoxDatum.Datum = value;
                }
                else
                {
                    // A null value resets the time box to midnight, since DateTime.MinValue has no
                    // time part, and passes the null on to the date box.
                    this.timePicker.SelectedTime = DateTime.MinValue.TimeOfDay;
                    this.textBoxDatum.Datum = value;

                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                
                // Text has no setter here and is rebuilt from DatumCas on each read, giving an
                // empty string when no date is entered.
                if (DatumCas.IsNull)
                    return "";
                else
                    return DatumCas.ToString();
            }
        }
        #endregion

        #region nastaveni security
        [DefaultValue(null)]
        public string GuidProPravo
        {
            get { return guidProPravo; }
            set { guidProPravo = value; }
        }

        /// <summary>
        /// Podminky pro security
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ConditionList CondList
        {
            get
            {
                return this.condList;
            }
            set
            {
                this.condList = value;
            }
        }

        /// <summary>
        /// Pristupnost securiu
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Pristupnosti Pristup
        {
            get
            {
                return this.pristup;
            }
            set
            {
                this.pristup = value;
                refreshniZobrazeni();

            }
        }

        private void refreshniZobrazeni()
        {
            // The control stays enabled only if it is already enabled and access is ZapisovaNO;
            // once disabled, this method never turns it back on, even when writable access is set
            // later.
            if (this.Enabled && Pristup.Equals(Pristupnosti.ZapisovaNO))
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }
        }
        /// <summary>
        /// Ziskat pravo ze Session
        /// </summary>
        public void RefreshSecurityStatus()
        {
            if (this.GuidProPravo != null)
            {
                bool test = true;
                
                
                // Chooses between the check with CondList and the plain check by GuidProPravo;
                // when GuidProPravo is null nothing in this method runs and Pristup keeps its
                // value.
                bool spodminkami = Utils.Utils.PravaSPodminkama(this.CondList);

                if (!spodminkami)
                {
                    //
                    // bez podminek (starsi varianta)
                    //            
                    if (test && Session.Current.Rights.IsAccessWrite(this.GuidProPravo))
                    {
                        // Write access wins: test becomes false, so the read and deny checks below
                        // are skipped. If none of the three checks succeeds, Pristup is left
                        // unchanged.
                        this.Pristup = Pristupnosti.ZapisovaNO;
                        test = false;
                    }

                    if (test && Session.Current.Rights.IsAccessRead(this.GuidProPravo))
                    {
                        this.Pristup = Pristupnosti.CtecaNO;
                        test = false;
                        // Returning here ends the method early; since everything that follows only
                        // runs when test is true, the result is the same as falling through.
                        return;
                    }

                    if (test && Session.Current.Rights.IsAccessDeny(this.GuidProPravo))
                    {
                        this.Pristup = Pristupnosti.ZAKAZAN;
                        test = false;
                        return;
                    }
                }
                else
                {
                    //
                    // s podminkami (novejsi varianta)
                    //     
                    if (test && Session.Current.Rights.IsAccessWrite(this.GuidProPravo, CondList))
                    {
                        // Same priority as above, write before read before deny, but each query
                        // also passes CondList.
                        this.Pristup = Pristupnosti.ZapisovaNO;
                        test = false;
                    }

                    if (test && Session.Current.Rights.IsAccessRead(this.GuidProPravo, CondList))
                    {
                        this.Pristup = Pristupnosti.CtecaNO;
                        test = false;
                    }

                    if (test && Session.Current.Rights.IsAccessDeny(this.GuidProPravo, CondList))
                    {
                        this.Pristup = Pristupnosti.ZAKAZAN;
                        test = false;
                    }
                }
            }
        }
        #endregion
        #region Upozorneni nevyplneny

        [DefaultValue(false)]
        public bool Povinne
        {
            get { return povinne; }
            set
            {
                povinne = value;
            }
        }
        /// <summary>
        /// Checks only that a date is entered, whatever Povinne says; the time box alone cannot
        /// make the value non-null.
        /// </summary>
        public bool IsValid()
        {
            return !DatumCas.IsNull;
        }        
        
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AvPictureBox PictureBoxProNevyplneny
        {
            set { pictureBoxProNevyplneny = value; }
            get { return pictureBoxProNevyplneny; }
        }

        public virtual string ErrorMessageProNevyplneny
        {
            set { errorMessageProNevyplneny = value; }
            get { return errorMessageProNevyplneny; }
        }

        public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny
        {
            // Always returns AvTextBox's shared tooltip text; there is no per-instance setter.
            get { return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal; }
        }
        #endregion


        #region ISecurityWinControl Members


        public bool NenastavovatNahodnouHodnotu
        {
            get
            {
                return nenastavovatNahodnouHodnotu;
            }
            set
            {
                nenastavovatNahodnouHodnotu = value;
            }
        }

        /// <summary>
        /// Always returns false and ignores NenastavovatNahodnouHodnotu.
        /// </summary>
        public bool NastavSiNahodnouHodnotu()
        {
            return false;
        }

        #endregion
    }
}
