/*
 * Describes one grid colouring rule: a column, a comparison kind, one or two operands and the
 * colour to apply. A static palette supplies the colours, and the constructor picks one from a
 * GridColors value and gives each style a fresh GUID string as StyleName. Through
 * IAvGridViewColumnCondition the same fields are exposed, with AbstractColumnCondition converting
 * ColorConditionsEnum, a fixed ISortStyleId and no read-only column.
 */
using System;
using System.Drawing;


namespace CYVETO.WinControls.Custom
{
    public class ZaltevexGridStyle : IAvGridViewColumnCondition
    {

        /// <summary>
        /// The palette fields are static and writable. The constructor copies the current Color
        /// value, so reassigning Warning, for example, later affects only styles built afterwards.
        /// </summary>
        public static Color SoftInfo2 = Color.FromArgb(234, 255, 159);
        public static Color SoftInfo = Color.LightYellow;
        public static Color Info = Color.Yellow;
        public static Color SoftWarning = Color.LightBlue;
        public static Color Warning = Color.CornflowerBlue;
        public static Color SoftError = Color.Pink;
        public static Color Error = Color.Red;
        public static Color EvenLines = Color.FromArgb(223, 223, 223);

        // ID, pod kterym je v agende ulozeno
        private String styleName;
        /// <summary>
        /// The constructor assigns a new GUID, so two styles built from identical arguments still
        /// get different names unless the setter is used.
        /// </summary>
        public String StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }


        // sloupec, na ktery vazu podminku
        private String columnName;
        public String ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }

        // prvni hodnota pro porovnani, takze pokud bude sloupec
        // napr. PlaceFrom a hodnota "10"
        // a barevne rozliseni mam nastavovat pro sloupec PlaceFrom
        // a to jen pokud je hodnota v PlaceFrom "10"
        // chovani se pak podle sloupce liší (napr. ID => 1==1; description => Kamion==Kamion atd.)
        private Object hodnota1;
        public Object Hodnota1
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
        private ColorConditionsEnum podminka;
        public ColorConditionsEnum Podminka
        {
            get { return podminka; }
            set { podminka = value; }
        }
        
        
        // barva, kterou nastavit
        private Color barva;
        public Color Barva
        {
            get { return barva; }
            set { barva = value; }
        }

        
        /// <summary>
        /// GridColors.Warning stores the current Warning field, CornflowerBlue unless reassigned.
        /// LightGray uses Color.LightGray directly, and any other value, such as an integer cast to
        /// GridColors, falls back to SoftInfo.
        /// </summary>
        public ZaltevexGridStyle(ColorConditionsEnum podm, Object val1, Object val2, String colName, GridColors color)
        {
            podminka = podm;
            hodnota1 = val1;
            hodnota2 = val2;
            columnName = colName;
            styleName = System.Guid.NewGuid().ToString();

            switch (color)
            {
                case GridColors.SoftInfo:
                    barva = SoftInfo;
                    break;
                case GridColors.SoftInfo2:
                    barva = SoftInfo2;
                    break;
                case GridColors.Info:
                    barva = Info;
                    break;
                case GridColors.SoftWarning:
                    barva = SoftWarning;
                    break;
                case GridColors.Warning:
                    barva = Warning;
                    break;
                case GridColors.SoftError:
                    barva = SoftError;
                    break;
                case GridColors.Error:
                    barva = Error;
                    break;
                case GridColors.LightGray:
                    barva = Color.LightGray;
                    break;
                default: // Jinak nastavím světle žlutou
                    barva = SoftInfo;
                    break;
            }

        }

        #region IAvGridViewColumnCondition Members

        /// <summary>
        /// Shares hodnota1 with Hodnota1, so a write through either is seen by both.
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
        /// Maps the comparison on every read; a value with no case here stays
        /// AvGridViewColumnCondition.None.
        /// </summary>
        public AvGridViewColumnCondition AbstractColumnCondition
        {

            get
            {
                AvGridViewColumnCondition colCondition = AvGridViewColumnCondition.None;
                switch (podminka)
                {
                    case ColorConditionsEnum.Between:
                        colCondition = AvGridViewColumnCondition.Between;
                        break;
                    case ColorConditionsEnum.Equal:
                        colCondition = AvGridViewColumnCondition.Equal;
                        break;
                    case ColorConditionsEnum.Greater:
                        colCondition = AvGridViewColumnCondition.Greater;
                        break;
                    case ColorConditionsEnum.GreaterOrEqual:
                        colCondition = AvGridViewColumnCondition.GreaterOrEqual;
                        break;
                    case ColorConditionsEnum.Less:
                        colCondition = AvGridViewColumnCondition.Less;
                        break;
                    case ColorConditionsEnum.LessOrEqual:
                        colCondition = AvGridViewColumnCondition.LessOrEqual;
                        break;
                    case ColorConditionsEnum.NotBetween:
                        colCondition = AvGridViewColumnCondition.NotBetween;
                        break;
                    case ColorConditionsEnum.NotEqual:
                        colCondition = AvGridViewColumnCondition.NotEqual;
                        break;

                }
                return colCondition;

            }
        }


        #endregion

        #region IAvGridViewColumnCondition2 Members

        /// <summary>
        /// Goes through the ColumnName property, so it reads and writes the same column name.
        /// </summary>
        public string ISloupec
        {
            get
            {
                return ColumnName;
            }
            set
            {
                ColumnName = value;
            }
        }

        /// <summary>
        /// Returns one fixed GUID for every instance, distinct from the one ReadOnlyConditions
        /// returns.
        /// </summary>
        public Guid ISortStyleId
        {
            // id barevnych stylu (pokud se to jmenuje stejne ... no nee, radeji GUID podle anotace)
            get { return new Guid("A7A3C0DB-CAAE-4C77-BAAE-2CF23438B336"); }
        }

        /// <summary>
        /// Aktuální nastavená barva
        /// </summary>
        public Color IColor
        {
            // Reads barva, so assigning Barva after construction changes what IColor reports.
            get { return barva; }
        }

        #endregion

        /// <summary>
        /// No read-only column is tied to a colour rule.
        /// </summary>
        public string IROSloupec
        {
            get { return null; }
        }

        /// <summary>
        /// Every member except LightGray has a static colour field of the same name, which the
        /// constructor uses.
        /// </summary>
        public enum GridColors
        {
            SoftInfo,
            Info,
            SoftWarning,
            Warning,
            SoftError,
            Error,
            SoftInfo2,
            LightGray
        }

    }
}
