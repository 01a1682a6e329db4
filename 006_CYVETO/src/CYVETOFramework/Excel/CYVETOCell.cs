using System;
using System.Linq;

namespace CYVETO.CYVETOFramework.Excel
{
    /// <summary>
    /// Třída, reprezentující jednu buňku Excel listu
    /// </summary>
    [Serializable]
    public class CYVETOCell
    {
        /// <summary>
        /// Hodnota buňky
        /// </summary>
        public object Value
        {
            get
            {
                return value;
            }
            // Setting a value also rewrites Formula with the value's text, unless the current
            // formula contains "=". For example, Value = 5 on a plain cell gives Formula "5" and
            // HasFormula true.
            set
            {
                this.value = value;
                // The ?? "" covers a null Formula, so Contains is never called on null.
                if (!(Formula ?? "").ToString().Contains("=")) {
                    // A null value clears the formula text, and the Formula setter then sets
                    // HasFormula to false.
                    Formula = (value == null ? "" : value.ToString());
                }
            }
        }
                
        /// <summary>
        /// Formát a vzhled buňky
        /// </summary>
        public CYVETOFormat Format { get; set; }
        
        /// <summary>
        /// Flag pro označení, jestli hodnota buňky jsou výpočtem, nebo konkrétní hodnotou
        /// </summary>
        public bool HasFormula { get; set; }
        
        /// <summary>
        /// Font buňky
        /// </summary>
        public CYVETOFont Font { get; set; }

        /// <summary>
        /// Formule buňky
        /// </summary>
        public string Formula 
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
                // HasFormula is derived from the text and is overwritten on each set; setting it
                // by hand lasts only until the next Formula assignment.
                HasFormula = !string.IsNullOrEmpty(value);
            }
        }
        
        /// <summary>
        /// Pozadí buňky
        /// </summary>
        public CYVETOColor.ColorPallete BackgroundColor { get; set; }
                
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CYVETOCell()
        {
            Font = new CYVETOFont();
            Format = new CYVETOFormat();
        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="value">Hodnota buňky</param>
        public CYVETOCell(object value) : this() 
        {
            Value = value;
        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="value">Hodnota buňky</param>
        /// <param name="formula">Formule buňky</param>
        public CYVETOCell(object value, string formula) : this(value) 
        {
            // Runs after this(value), so an explicit formula replaces the one derived from the
            // value.
            Formula = formula;
        }

        /// <summary>
        /// Metoda pro klonování aktuální buňky
        /// </summary>
        /// <returns>Oklonovaná buňka</returns>
        public CYVETOCell Clone()
        {
            // Deep copy made by a binary serialization round trip; Format and Font must also be
            // serializable, otherwise Serialize throws.
            CYVETOCell cyvetoCell = null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, this);
                ms.Position = 0;
                object obj = bf.Deserialize(ms);
                ms.Close();
                cyvetoCell = (CYVETOCell)obj;
            }
            return cyvetoCell;
        }

        /// <summary>
        /// Starts as an empty string, not null, so a new cell reads as empty text.
        /// </summary>
        private object value = "";
        private string formula = "";

    }
}
