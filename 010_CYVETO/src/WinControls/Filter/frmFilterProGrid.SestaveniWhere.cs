/*
 * Builds the WHERE expression text from the filter input controls on a page, and creates those
 * input controls for each column of a filter definition. setavWhere walks the child controls of a
 * container and asks each IWhereAbleControl for its expression. It joins the expressions with the
 * operator from getLogicOperator, diverts some of them into the shared addp table, sets matching
 * labels bold or normal, and records values in a VyplneneHodnoty. vratControlProFilter reads the
 * definition held in predDef and tries cloned prototypes, mapped types, real types and then type
 * names, in that order, to pick each column's input.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOUtils;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Reports;
using DevExpress.XtraGrid;

namespace CYVETO.WinControls.Filter
{
    public partial class frmFilterProGrid : frmUlozAPridej
    {
        #region upraveno na filtry v navrhari
        /// <summary>
        /// Returns the joined expression, or null when no control gave one. addParamVyraz gets a
        /// second joined text built only from controls that supply one through PridejAddParams. The
        /// method is static, so the label fonts bold and nonbold it assigns must be static members.
        /// </summary>
        private static string setavWhere(Control tpg,
                                         ref Hashtable addp,
                                         string logicOperator,
                                         bool pospichej, 
                                         bool cesky,
                                         VyplneneHodnoty hodnoty, 
                                         out string addParamVyraz, bool iCeskAddParam)
        {
            string vyraz = null;
            addParamVyraz = null;
            // Holds one control's second text. It and ut are reset for each control so that a
            // previous control's values cannot leak into the next one.
            string addParamVyraz_p = null;

            for (int i = 0; i < tpg.Controls.Count; i++)
            {
                Control parCtrl = tpg.Controls[i];

                // A report group box is unwrapped, so its first child is the control that gets
                // queried. An empty group box is checked as the box itself.
                if (tpg.Controls[i] is AvGroupBoxProReport)
                {
                    AvGroupBox pgb = (AvGroupBox)tpg.Controls[i];
                    if (pgb.Controls.Count > 0)
                    {
                        parCtrl = pgb.Controls[0];
                    }
                }

                if (parCtrl is IWhereAbleControl)
                {
                    IWhereAbleControl iwac = (IWhereAbleControl)parCtrl;
                    #region zjištění, jestli se jedná o pospíchej
                    // A temp-table source in pospichej mode is skipped completely: it adds no
                    // expression and its label font is left unchanged.
                    if (pospichej && iwac is CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry && ((CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry)iwac).UseTempTable)
                    { 
                        //pokud se jedná o pospíchej UseTempTable, tak nic 
                    }
                    #endregion
                    else
                    {
                        string ut = null;
                        addParamVyraz_p = null;
                        // When the control names a DalsiWhere target, its expression goes into
                        // addp under that key instead of into vyraz. For example, two controls
                        // with target X giving "a=1" and "b=2" leave addp[X] = "a=1 and b=2".
                        // Because ut stays null here, the later else branch resets the label to
                        // nonbold.
                        if (!cesky && !string.IsNullOrEmpty(iwac.DalsiWhere))
                        {
                            string u = iwac.VratVyrazWhere(cesky);
                            string s = iwac.DalsiWhere;
                            if (!string.IsNullOrEmpty(u))
                            {
                                if (!addp.ContainsKey(s))
                                {
                                    addp.Add(s, "");
                                }
                                if (addp[s].ToString().Length > 0)
                                {
                                    addp[s] += " and ";
                                }
                                addp[s] += u;
                            }
                        }
                        else if (iwac.ModAddParams && addp != null)
                        {
                            // With pospichej true, a code-list control uses the three-argument
                            // overload, passing true as the last argument.
                            if (iwac is ObecnyCiselnikWhere && pospichej != false)
                            {
                                ut = ((ObecnyCiselnikWhere)iwac).PridejAddParams(ref addp, cesky, true);
                                if (!cesky)
                                {
                                    // When iCeskAddParam is set, the call is repeated with cesky
                                    // true and its result goes to addParamVyraz_p. The addp entries
                                    // from both calls stay in the table.
                                    if (iCeskAddParam)
                                    {
                                        addParamVyraz_p = ((ObecnyCiselnikWhere)iwac).PridejAddParams(ref addp, true, true);
                                    }
                                }
                            }
                            else
                            {
                                ut = iwac.PridejAddParams(ref addp, cesky);
                                if (!cesky)
                                {
                                    if (iCeskAddParam)
                                    {
                                        addParamVyraz_p = iwac.PridejAddParams(ref addp, true);
                                    }
                                }
                            }
                            // When cesky is already true, ut is the text wanted for addParamVyraz,
                            // so it is reused instead of calling PridejAddParams a second time.
                            if (iCeskAddParam && cesky)
                            {
                                addParamVyraz_p = ut;
                            }
                        }
                        else
                        {
                            ut = iwac.VratVyrazWhere(cesky);
                        }
                        if (!string.IsNullOrEmpty(ut) || !string.IsNullOrEmpty(addParamVyraz_p))
                        {
                            // Sub-list controls are kept out of both joined texts. Their label
                            // still turns bold and ut is still recorded in hodnoty.
                            if (!(iwac is AvSeznamSCudlyWhere))
                            {
                                // With logicOperator " and ", the expressions "a=1" and then "b=2"
                                // give "a=1 and b=2".
                                vyraz = (vyraz == null) ? ut : vyraz + logicOperator + ut;
                                if (!string.IsNullOrEmpty(addParamVyraz_p))
                                {
                                    addParamVyraz = (addParamVyraz == null) ? addParamVyraz_p : addParamVyraz + logicOperator + addParamVyraz_p;
                                }
                            }

                            #region zmeni font v labelu
                            // A label belongs to an input when their UIDs are equal, so parCtrl
                            // must implement IUID.
                            for (int c = 0; c < tpg.Controls.Count; c++)
                            {
                                if (tpg.Controls[c] is AvLabel)
                                {
                                    if (((IUID)tpg.Controls[c]).UID == ((IUID)parCtrl).UID)
                                    {
                                        tpg.Controls[c].Font = bold;
                                    }
                                }
                            }

                            #endregion
                            if (!string.IsNullOrEmpty(ut))
                            {
                                if (hodnoty != null)
                                {
                                    hodnoty.PridejHodnotuFiltru(((IUID)parCtrl).UID, ut);
                                }
                            }
                        }
                        else
                        {
                            #region vrati font v labelu
                            for (int c = 0; c < tpg.Controls.Count; c++)
                            {
                                if (tpg.Controls[c] is AvLabel)
                                {
                                    if (((IUID)tpg.Controls[c]).UID == ((IUID)parCtrl).UID)
                                    {
                                        tpg.Controls[c].Font = nonbold;
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            // Every addp entry is recorded, including any that were already in the table before
            // this call, because addp is shared by reference.
            if (hodnoty != null && addp != null)
            {
                foreach (DictionaryEntry ut in addp)
                {
                    hodnoty.PridejHodnotuFiltru(ut.Key.ToString(), ut.Value);
                }
            }

            return vyraz;
        }
        #endregion

        public string GetLogicOperator()
        {
            return getLogicOperator();
        }
        /// <summary>
        /// The spaces on both sides let the result be placed straight between two expressions, as
        /// setavWhere does.
        /// </summary>
        private string getLogicOperator ()
        {
            if (rbtOr.Checked)
            {
                return " or ";
            }
            else
            {
                return " and ";
            }
        }

        /// <summary>
        /// Private wrapper over predDef. PredanaDefinice exposes the same definition read-only.
        /// </summary>
        private cDefiniceFiltru predanaDefinice
        {
            get
            {
                return predDef;
            }
            set
            {
                predDef = value;
            }
        }

        public cDefiniceFiltru PredanaDefinice
        {
            get
            {
                return predanaDefinice;
            }
        }

        /// <summary>
        /// Only sets the flag. Nothing in this code clears it.
        /// </summary>
        public void SetFilterProPodSeznam()
        {
            filterProPodSeznam = true;
        }

        /// <summary>
        /// Same as the two-argument overload with a null primaryTableName.
        /// </summary>
        public Control VratControlkuProFilter(int i)
        {
            return VratControlkuProFilter(i, null);
        }
        /// <summary>
        /// The returned IWhereAbleControl is cast to Control, so every implementation it can
        /// produce must derive from Control.
        /// </summary>
        public Control VratControlkuProFilter(int i, string primaryTableName)
        {
            return (Control)vratControlProFilter(i, primaryTableName);
        }

        /// <summary>
        /// Creates the filter input for column i. A prototype in ObjectsForFilterTypeMapping is
        /// cloned, a type in TypesForFilterTypeMapping or RealTypes or the type name in Types is created; the
        /// plain types get the text inputs (text, date, whole and decimal number). A sub-list
        /// (AvSeznamSCudlyWhere) gets the sub-list with the same order from SeznamySCudlyObject.
        /// primaryTableName is not needed by any of these inputs.
        /// </summary>
        private IWhereAbleControl vratControlProFilter(int i, string primaryTableName)
        {
            // i must be a valid index into ColumnNames and Types, and into RealTypes when
            // RealTypes is set.
            string colName = predanaDefinice.ColumnNames[i];
            // The prototype is cloned so that each call returns a new control. A mapped object
            // that is not ICloneable falls through to the next checks.
            if (predanaDefinice.ObjectsForFilterTypeMapping != null && predanaDefinice.ObjectsForFilterTypeMapping.ContainsKey(colName)
                && predanaDefinice.ObjectsForFilterTypeMapping[colName] is System.ICloneable)
            {
                return (IWhereAbleControl)((System.ICloneable)predanaDefinice.ObjectsForFilterTypeMapping[colName]).Clone();
            }
            if (predanaDefinice.TypesForFilterTypeMapping != null && predanaDefinice.TypesForFilterTypeMapping.ContainsKey(colName)
                && typeof(IWhereAbleControl).IsAssignableFrom(predanaDefinice.TypesForFilterTypeMapping[colName]))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the mapped
                // type.
                return (IWhereAbleControl)System.Activator.CreateInstance(predanaDefinice.TypesForFilterTypeMapping[colName]);
            }

            // the filter control's type given with its name (SetFilterTypeMapping with real types)
            if (predanaDefinice.RealTypes != null && predanaDefinice.RealTypes[i] != null
                && typeof(IWhereAbleControl).IsAssignableFrom(predanaDefinice.RealTypes[i]))
            {
                return (IWhereAbleControl)System.Activator.CreateInstance(predanaDefinice.RealTypes[i]);
            }

            // Types holds full type names. System.String and any name not matched here continue to
            // the checks below.
            string typ = predanaDefinice.Types[i];
            switch (typ)
            {
                case "System.DateTime":
                    return new TextBoxDatumWhere();
                case "System.Byte":
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                    return new TextBoxIntWhere();
                case "System.Decimal":
                case "System.Double":
                case "System.Single":
                    return new TextBoxDecimalWhere();
            }
            // The n-th sub-list column takes the n-th entry of SeznamySCudlyObject. For example,
            // with Types [String, sub-list, Int32, sub-list] and i = 3, poradi is 1, so entry 1 is
            // used. If the list is missing or too short, an empty sub-list is created.
            if (typ == typeof(AvSeznamSCudlyWhere).FullName)
            {
                int poradi = 0;
                for (int j = 0; j < i; j++)
                {
                    if (predanaDefinice.Types[j] == typ)
                        poradi++;
                }
                if (predanaDefinice.SeznamySCudlyObject != null && poradi < predanaDefinice.SeznamySCudlyObject.Count)
                    return new AvSeznamSCudlyWhere((AvSeznamSCudlyProFilterObject)predanaDefinice.SeznamySCudlyObject[poradi]);
                return new AvSeznamSCudlyWhere();
            }
            if (!string.IsNullOrEmpty(typ))
            {
                // GetType with false returns null instead of throwing. The first loaded assembly
                // that has a matching IWhereAbleControl type wins.
                foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
                {
                    System.Type t = assembly.GetType(typ, false);
                    if (t != null && typeof(IWhereAbleControl).IsAssignableFrom(t))
                        return (IWhereAbleControl)System.Activator.CreateInstance(t);
                }
            }
            // Fallback for strings, empty names and names that cannot be resolved.
            return new TextBoxWhere();
        }

    }
}
