/*
 * Holds one column condition for a grid: the tested column, a comparison kind, one or two operands
 * and a second column name kept as ReadOnlyColumnName. Each interface member is another view of
 * the same fields, so setting IHodnotaProAvGridView1 changes Hodnota1 and setting ISloupec changes
 * ColumnName. AbstractColumnCondition converts the stored ColumnsConditionsEnum into
 * AvGridViewColumnCondition, while ISortStyleId and IColor return fixed values.
 */
using System;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Třída slouží jako kontejner pro parametry pro nastavování 
    /// podmínek čitelnosti
    /// </summary>
    public class ReadOnlyConditions : IAvGridViewColumnCondition
    {

        /// <summary>
        /// Stores the five arguments without checking them; nulls are kept as they are.
        /// </summary>
        public ReadOnlyConditions(ColumnsConditionsEnum podm, object val1, object val2, string colName, string roColName)
        {
            podminka = podm;
            hodnota1 = val1;
            hodnota2 = val2;
            columnName = colName;
            readOnlyColumnName = roColName;
        }

        string columnName;
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        string readOnlyColumnName;
        public string ReadOnlyColumnName
        {
            get { return readOnlyColumnName; }
            set { readOnlyColumnName = value; }
        }

        object hodnota1;
        public object Hodnota1
        {
            get { return hodnota1; }
            set { hodnota1 = value; }
        }

        // druha hodnota pro porovnani, kdyz je porovnani mezi 
        // dvema hodnotamy - pod prvni hodnotou je horni hranice
        // a pod druhou je spodni hranice rozmezi
        private Object hodnota2;
        public Object Hodnota2
        {
            get { return hodnota2; }
            set { hodnota2 = value; }
        }

        // podminka, ktera se pouzije, jestli se jedna o vetsi, mensi, rovno, Mezi...
        private ColumnsConditionsEnum podminka;
        /// <summary>
        /// A change to Podminka shows in AbstractColumnCondition at once, because that getter maps
        /// the field on every read.
        /// </summary>
        public ColumnsConditionsEnum Podminka
        {
            get { return podminka; }
            set { podminka = value; }
        }

        #region IAvGridViewColumnCondition Members

        /// <summary>
        /// Uses the same field as Hodnota1, so each property sees the other's writes.
        /// </summary>
        public object IHodnotaProAvGridView1
        {
            get
            {
                return hodnota1;
            }
            set
            {
                hodnota1 = value;
            }
        }

        public object IHodnotaProAvGridView2
        {
            get
            {
                return hodnota2;
            }
            set
            {
                hodnota2 = value;
            }
        }

        /// <summary>
        /// Maps each ColumnsConditionsEnum member to the AvGridViewColumnCondition of the same
        /// name, for example GreaterOrEqual to GreaterOrEqual. A value without a case keeps the
        /// initial None.
        /// </summary>
        public AvGridViewColumnCondition AbstractColumnCondition
        {
            
            get
            {
                AvGridViewColumnCondition colCondition = AvGridViewColumnCondition.None;
                switch (podminka)
                {
                    case ColumnsConditionsEnum.Between:
                        colCondition = AvGridViewColumnCondition.Between;
                        break;
                    case ColumnsConditionsEnum.Equal:
                        colCondition = AvGridViewColumnCondition.Equal;
                        break;
                    case ColumnsConditionsEnum.Greater:
                        colCondition = AvGridViewColumnCondition.Greater;
                        break;
                    case ColumnsConditionsEnum.GreaterOrEqual:
                        colCondition = AvGridViewColumnCondition.GreaterOrEqual;
                        break;
                    case ColumnsConditionsEnum.Less:
                        colCondition = AvGridViewColumnCondition.Less;
                        break;
                    case ColumnsConditionsEnum.LessOrEqual:
                        colCondition = AvGridViewColumnCondition.LessOrEqual;
                        break;
                    case ColumnsConditionsEnum.NotBetween:
                        colCondition = AvGridViewColumnCondition.NotBetween;
                        break;
                    case ColumnsConditionsEnum.NotEqual:
                        colCondition = AvGridViewColumnCondition.NotEqual;
                        break;
                    case ColumnsConditionsEnum.None:
                        colCondition = AvGridViewColumnCondition.None;
                        break;
                }
                return colCondition;

            }
        }

        #endregion


        #region IAvGridViewColumnCondition2 Members

        /// <summary>
        /// Alias of ColumnName through the same field, so a write here renames the tested column.
        /// </summary>
        public string ISloupec
        {
            get
            {
                return columnName;
            }
            set
            {
            	columnName = value;
            }
        }

        /// <summary>
        /// A read-only view of ReadOnlyColumnName. ZaltevexGridStyle returns null here, but this
        /// type names a column.
        /// </summary>
        public string IROSloupec
        {
            get { return ReadOnlyColumnName; }
        }

        /// <summary>
        /// Builds the same fixed GUID on every call, so all instances share one id, which differs
        /// from the id ZaltevexGridStyle returns.
        /// </summary>
        public Guid ISortStyleId
        {
            // id podminek pro "vstupní" sloupec (pokud by náhodou schema pro vstupní a vystupní sloupec bylo jinak...)
            get { return new Guid("680C5938-DAD0-4D37-A59B-8FEA9E4C4DCC"); }
        }

        /// <summary>
        /// nastaveni urciteho readOnly nastaveni, nepouzivat - to se menit nemuse
        /// </summary>
        public System.Drawing.Color IColor
        {
            // nechci tohle nastavovat
            // to jedine muze byt default V sql se to nepouziva
            get { return System.Drawing.Color.Empty; }
            
        }

        #endregion
    }
}
