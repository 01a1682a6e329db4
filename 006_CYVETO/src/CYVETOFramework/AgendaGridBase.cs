/*
 * Base for list screens that show data in a grid: it builds the grid and its load object, applies
 * mappings and colours, sets up the menu and starts the first data query. The constructor keeps
 * the agenda definition and, unless a subclass defers it, runs initializeAll at once.
 * initializeAll calls the protected virtual hooks in a fixed order, so subclasses can supply
 * column mappings, row colours, filter and SQL mappings and grid tweaks. The first load ends apart
 * from construction, so a counter waits for both the after-load call and the grid's end-of-loading
 * event before it runs poSestaveniANacteniAgendy once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.WinControls;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.CYVETOFramework
{
    public class AgendaGridBase : PraAgenda
    {
        public AgendaGridBase(NoInitializeEnum ee)
            : base(ee)
        {
        }

        public AgendaGridBase(IDefiniceAgendy agenda)
            : base(agenda)
        {
            // Setup runs only when the base reports init mode and LzeSpustitAgendu allows the
            // agenda. Otherwise no definition is kept, and a later InicializujAgenduRucne would
            // pass null to initializeAll.
            if (InitializeParam == NoInitializeEnum.init && LzeSpustitAgendu())
            {
                this.definiceAgendyProInit_ctor = agenda;
                // InicializovatAgenduUzVKonstruktoru is virtual and is read here, before a
                // subclass constructor body runs, so an override must not depend on fields that
                // constructor sets. When it returns false, the subclass must call
                // InicializujAgenduRucne itself.
                if (InicializovatAgenduUzVKonstruktoru)
                {
                    InicializujAgenduRucne();
                }
            }
        }


        public AgendaGridBase(PraAgenda nadAgenda, System.Collections.Hashtable addp, string IDAgendy, string idForXML, string nadpisNadAgendou)
            : base(nadAgenda, addp, IDAgendy, idForXML, nadpisNadAgendou)
        {
            if (InitializeParam == NoInitializeEnum.init)
            {
                if (LzeSpustitAgendu())
                {
                    // The parent agenda is stored as the definition, so its Label becomes the
                    // default heading in initializeAll.
                    this.definiceAgendyProInit_ctor = nadAgenda;
                    if (InicializovatAgenduUzVKonstruktoru)
                    {
                        InicializujAgenduRucne();
                    }
                }
                // Label is set in init mode even when LzeSpustitAgendu refuses the agenda, and it
                // is set after any setup run just above.
                Label = nadpisNadAgendou;
            }
        }

        public virtual Boolean InicializovatAgenduUzVKonstruktoru
        {
            get { return true; }
        }

        /// <summary>
        /// Call this once: it clears the stored definition, so a second call passes null, which
        /// initializeAll dereferences when it reads agenda.Label.
        /// </summary>
        public void InicializujAgenduRucne()
        {
            initializeAll(this.definiceAgendyProInit_ctor);
            definiceAgendyProInit_ctor = null;

        }

        private IDefiniceAgendy definiceAgendyProInit_ctor;


        /// <summary>
        /// One of the two signals counted by zavolejPoSestaveniANacteniAgendy; the other is the
        /// grid's end-of-loading event.
        /// </summary>
        public override void ZavolejAfterLoadEvent()
        {
            base.ZavolejAfterLoadEvent();
            zavolejPoSestaveniANacteniAgendy();
        }

        private void initializeAll(IDefiniceAgendy agenda)
        {

            this.oProNacteniDat = GetOProNacteniDat();
            // Parameters from GetAdditionalParams are merged with the constructor table, and on a
            // duplicate key the constructor value overwrites the other. If GetAdditionalParams
            // returns null, the constructor table object itself is used. If both are null,
            // AdditionalParms keeps whatever GetOProNacteniDat set.
            Hashtable hProCustomParms = this.GetAdditionalParams();
            if (hProCustomParms != null && hashTableZKonstruktoru != null)
            {
                foreach (DictionaryEntry de in hashTableZKonstruktoru)
                {
                    if (!hProCustomParms.ContainsKey(de.Key))
                        hProCustomParms.Add(de.Key, de.Value);
                    else
                        hProCustomParms[de.Key] = de.Value;
                }

            }

            if (hProCustomParms == null && hashTableZKonstruktoru != null)
            {
                hProCustomParms = hashTableZKonstruktoru;
            }
            if (hProCustomParms != null)
            {
                this.oProNacteniDat.AdditionalParms = hProCustomParms;
            }

            // The cast requires the grid from GetDataGridProAgendu to also implement
            // ISeznamSCudlySeVsemaVlastnostma. The grid is then handed the load object that
            // carries the merged parameters.
            gridProZobrazeniDat = (CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)GetDataGridProAgendu();

            ((ISeznamProMenu)this.gridProZobrazeniDat).ObjektProLoad = this.oProNacteniDat;

            this.ColumnMapping = this.GetColumnMapping();

            // The mapping is passed as two parallel arrays. Dictionary enumerates Keys and Values
            // in the same order, so index i pairs a key with its value: {A: X, B: Y} gives [A, B]
            // and [X, Y]. A null or empty mapping skips the call.
            if (this.ColumnMapping != null && this.ColumnMapping.Count > 0)
            {
                string[] left = new string[this.ColumnMapping.Count];
                string[] right = new string[this.ColumnMapping.Count];
                ColumnMapping.Keys.CopyTo(left, 0);
                ColumnMapping.Values.CopyTo(right, 0);
                this.gridProZobrazeniDat.ColumnMapping(left, right);
            }

            this.gridProZobrazeniDat.ColorStyles = this.GetRowsColorStyles();

            //Nastaveni filtruj dle typu
            SetFilterTypeMapping();

            //Nastavení SQL názvů do Mappingù
            SetSQLColumnMapping();

            //Nastavení gridu do AvBaset
            Seznam = gridProZobrazeniDat;

            // Both hooks run after Seznam is assigned and the mappings are applied, the protected
            // colour hook first and then the public one.
            AfterInitGridProZobrazeniDatMDA();

            AfterInitGridProZobrazeniDat();

            // Subscribed before DoRequery so that an end-of-loading event raised by the requery is
            // not missed.
            gridProZobrazeniDat.ProbihaNacitaniDatEvent +=new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);

            NadpisNadAgendou = agenda.Label;
            if (String.IsNullOrEmpty(nadpisZKonstruktoru) == false) NadpisNadAgendou = nadpisZKonstruktoru;

            AvMenu = GetMenu();

            // AvMenu must be assigned first, because MenuForDoubleClick reads its items.
            gridProZobrazeniDat.ItemForDoubleClick = MenuForDoubleClick;

            BeforeDataRequery();

            //synchronizace vsech objektu na zobrazeni
            //zadani requeru se udela ve vsech jejich prep. funkcich
            //vse je asynchronni
            DoRequery();

            // The cast assumes GetMenu returned a CYVETOObecneMenu. Otherwise an
            // InvalidCastException stops initialisation after the requery has already started.
            gridProZobrazeniDat.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(((CYVETO.XAMLControls.Agendy.CYVETOObecneMenu)(object)this.AvMenu).Synchronize);
            //na synchronizaci muzou pak reagovat podtridy (zalezi, zdali zobrazuji synchr. data na ramcich zobrazujici se noti).
            gridProZobrazeniDat.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(gridProZobrazeniDat_SynchronizeEvent);

        }

        /// <summary>
        /// Receives every grid synchronisation after the menu's Synchronize handler, which was
        /// subscribed before it, and passes it to the subclass hook.
        /// </summary>
        private void gridProZobrazeniDat_SynchronizeEvent(string UID, DataRow dr)
        {
            this.SynchronizeNonCommonItems(UID, dr);
        }

        /// <summary>
        /// prirazuje se do autogridu
        /// </summary>
        /// <returns></returns>
        protected virtual CYVETO.Prizpusobeni.IDataGridProAgendu GetDataGridProAgendu()
        {
            return CYVETO.Prizpusobeni.CYVETOAplication.DataGridProAgendu.GetDataGridProAgendu(this);
        }

        public virtual void AfterInitGridProZobrazeniDat()
        {
            //Doplneno pro napisovani rozsireni do gridu, např. nastavení readonlynosti sloupcù a podobnì
        }

        protected virtual void AfterInitGridProZobrazeniDatMDA()
        {
            //nastavení barevných rozlišení na gridu
        }

        public CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma GridProZobrazeniDat
        {
            get
            {
                return gridProZobrazeniDat;
            }
        }


        protected CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma gridProZobrazeniDat;

        protected Dictionary<string, string> ColumnMapping;

        #region Mapování sloupcù

        protected virtual Dictionary<string, string> GetColumnMapping()
        {
            return null;
        }


        /// <summary>
        /// Unless overridden, the detail gets the grid's mapping from a fresh GetColumnMapping
        /// call, not from the stored ColumnMapping.
        /// </summary>
        public virtual Dictionary<string, string> GetColumnMappingForDetail()
        {
            return GetColumnMapping();
        }

        protected virtual void SetFilterTypeMapping()
        {
        }

        /// <summary>
        /// These helpers forward to the grid, so they work only once gridProZobrazeniDat is
        /// assigned, as it is when initializeAll calls SetFilterTypeMapping and
        /// SetSQLColumnMapping.
        /// </summary>
        public void SetFilterTypeMappingGrid(string _nazevSloupecku, object _object)
        {
            gridProZobrazeniDat.SetFilterTypeMapping(_nazevSloupecku, _object);
        }

        public void SetFilterTypeMappingGrid(string _nazevSloupecku, Type _type)
        {
            gridProZobrazeniDat.SetFilterTypeMapping(_nazevSloupecku, _type);
        }

        protected virtual void SetSQLColumnMapping()
        {
        }

        public void SetSQLColumnMappingGrid(string _nazevSloupecku, string _nazevProSQL)
        {
            gridProZobrazeniDat.SetSQLColumnMapping(_nazevSloupecku, _nazevProSQL);
        }

        #endregion //Mapování sloupcù

        protected virtual ZaltevexGridStyle[] GetRowsColorStyles()
        {
            return null;
        }


        /// <summary>
        /// Chooses the DoRequery branch for all users except the vivatel type, which always does a
        /// plain Requery.
        /// </summary>
        protected virtual ShowFilterEnum SelectCountBeforeSelect
        {
            get
            {
                return ShowFilterEnum.Count1000;
            }
        }

        /// <summary>
        /// With the default Count1000, a non-vivatel user gets RequeryVeVlakne(1000). Never calls
        /// the parameterless RequeryVeVlakne through IDataGridProAgendu, a cast that holds because
        /// the grid came from GetDataGridProAgendu.
        /// </summary>
        protected virtual void DoRequery()
        {
            //sjednoceni na Count1000
            if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.vivatel)
                this.gridProZobrazeniDat.Requery();
            else
            {
                switch (SelectCountBeforeSelect)
                {
                    case ShowFilterEnum.Count1000:
                        this.gridProZobrazeniDat.RequeryVeVlakne(1000);
                        break;
                    case ShowFilterEnum.Always:
                        this.gridProZobrazeniDat.RequeryVeVlakneBezCount();
                        break;
                    case ShowFilterEnum.Never:
                        ((CYVETO.Prizpusobeni.IDataGridProAgendu)this.gridProZobrazeniDat).RequeryVeVlakne();
                        break;
                }
            }
        }

        public override void OdstranSiObjekty()
        {
            base.OdstranSiObjekty();
            // Removes the loading handler on teardown, which matters when loading never finished
            // and the handler is still attached.
            gridProZobrazeniDat.ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);
        }

        private void gridProZobrazeniDat_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
        {
            try
            {
                // Only the end of loading counts. The handler detaches itself first so later
                // requeries do not advance the counter again, and any exception from the
                // completion hook is shown through CYVETOError.UserErrors.
                if (!probihaNacitaniDat)
                {
                    gridProZobrazeniDat.ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(gridProZobrazeniDat_ProbihaNacitaniDatEvent);
                    zavolejPoSestaveniANacteniAgendy();
                }
            }
            catch (Exception error)
            {
                CYVETOError.UserErrors(error);
            }
        }



        /// <summary>
        /// Starts at -2 so the hook fires on the second of the two signals, in either order. The
        /// first call moves it from -2 to -1, the second from -1 to 0 and runs
        /// poSestaveniANacteniAgendy; a third reaches 1 and does nothing.
        /// </summary>
        private int finishedChecksum = -2;

        private void zavolejPoSestaveniANacteniAgendy()
        {
            this.finishedChecksum++;
            if (finishedChecksum == 0)
            {
                poSestaveniANacteniAgendy();
            }
        }

        /// <summary>
        /// Override this to act once the agenda is built and its first load has ended.
        /// </summary>
        protected virtual void poSestaveniANacteniAgendy()
        {
        }



        #region nejaka obecna mista pro synchronizace
        protected virtual void SynchronizeNonCommonItems(string UID, DataRow dr)
        {
        }


        #endregion



        /// <summary>
        /// The first item flagged ItemForDoubleClick wins and ends the search; otherwise the first
        /// item with ID EDIT is kept. For example, [EDIT, X flagged] gives X, [EDIT, Y] gives EDIT,
        /// and no menu or no match gives null.
        /// </summary>
        protected virtual AvSeznamMenu.Item MenuForDoubleClick
        {
            get
            {
                AvSeznamMenu.Item iRet = null;
                if (this.AvMenu != null)
                {
                    foreach (AvSeznamMenu.Item item in this.AvMenu.Items)
                    {
                        if (item.ItemForDoubleClick)
                        {
                            iRet = item;
                            break;
                        }
                        if (iRet == null && item.ID == "EDIT")
                        {
                            iRet = item;
                        }
                    }

                }
                return iRet;
            }
        }

        /// <summary>
        /// Read through SelectCountBeforeSelect: Count1000 selects RequeryVeVlakne(1000), Always
        /// selects RequeryVeVlakneBezCount, and Never selects the parameterless RequeryVeVlakne.
        /// </summary>
        public enum ShowFilterEnum
        {
            /// <summary>
            /// Filtr se nikdy nebude pouzit
            /// </summary>
            Never,
            /// <summary>
            /// Ptá se na poèet záznamù, pokud jich je více než 1000, tak musí filtrovat
            /// </summary>
            Count1000,
            /// <summary>
            /// Vždy musí filtrovat
            /// </summary>
            Always
        }

    }
}
