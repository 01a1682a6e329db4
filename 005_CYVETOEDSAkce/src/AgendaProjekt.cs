/*
 * Configures the project agenda list. It sets the heading and maps five data columns to their
 * visible headers. It registers filter types for the same five columns, and it supplies the form
 * and the business object used for new or edited records.
 */
namespace CYVETO.EDS.Akce
{
    #region

    using System;

    using CYVETO.EDS.Base;

    #endregion

    /// <summary>
    /// Agenda projektů (_eProjekt): seznam projektů, Přidat / Opravit otevírají formulář projektu.
    /// </summary>
    public class AgendaProjekt : AgendaIsprofinBase
    {
        public AgendaProjekt(CYVETO.CYVETOFramework.IDefiniceAgendy agenda)
            : base(agenda)
        {
        }

        #region Přepisované metody

        /// <summary>
        /// Only the heading is set; the SQL object and history names keep whatever the caller
        /// passed in.
        /// </summary>
        public override void of_SetParms(ref string as_Nadpis, ref string SQLObjectName, ref string historicObject, ref string historicObjectTable)
        {
            as_Nadpis = "Projekty";
        }

        public override void of_GetColumnMapings(out string[] dataSetNames, out string[] publicNames)
        {
            // Both arrays are matched by position, so an added column needs an entry at the same
            // index in each.
            dataSetNames = new string[] { "cisloEDS", "nazev", "rok", "obec", "datumVypracovani" };
            publicNames = new string[] { "Ident. číslo EDS", "Název", "Rok", "Obec", "Vypracováno" };
        }

        /// <summary>
        /// Sloupce bez typu filtr vynechá (frmFilterProGrid.sestavDetailFiltr).
        /// </summary>
        protected override void of_SetFilterTypeMapping(ref string[] dataSetNames)
        {
            // Each call gives the type name the filter works with and the real type: rok filters
            // as int, datumVypracovani as DateTime, and the rest as string.
            of_SetFilterTypeMappingInsert("cisloEDS", typeof(string).FullName, typeof(string));
            of_SetFilterTypeMappingInsert("nazev", typeof(string).FullName, typeof(string));
            of_SetFilterTypeMappingInsert("rok", typeof(int).FullName, typeof(int));
            of_SetFilterTypeMappingInsert("obec", typeof(string).FullName, typeof(string));
            of_SetFilterTypeMappingInsert("datumVypracovani", typeof(DateTime).FullName, typeof(DateTime));
        }

        public override frmIsprofinUPBase of_GetNewForm()
        {
            // The form gets this agenda as its owner.
            return new frmProjekt(this);
        }

        public override cIsprofinCommunication of_getBusinessObject()
        {
            // The business object is created for the current session's ID.
            return new cProjekt(CYVETO.CYVETOFramework.Session.Current.ID);
        }

        #endregion
    }
}
