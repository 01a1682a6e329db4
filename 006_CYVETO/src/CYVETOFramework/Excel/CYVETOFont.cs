using System;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Excel;


namespace CYVETO.CYVETOFramework.Excel
{
    /// <summary>
    /// Serializable font, that is passed to client.
    /// </summary>
    [Serializable]
    public class CYVETOFont
    {
        /// <summary>
        /// Starts as an empty string, not null, so the family has a value even when it is never
        /// set.
        /// </summary>
        private string fontFamily = "";
        /// <summary>
        /// Defaults to the Default palette entry.
        /// </summary>
        private CYVETOColor.ColorPallete color = CYVETOColor.ColorPallete.Default;
        
        /// <summary>
        /// Sets/gets the bold value of CYVETOFont.
        /// </summary>
        public bool? Bold
        {
            // Bold, Italic and Size are nullable and default to null, so a font can leave them
            // unspecified instead of forcing false or 0.
            get;
            set;
        }

        /// <summary>
        /// Sets/gets the italic value of CYVETOFont.
        /// </summary>
        public bool? Italic
        {
            get;
            set;
        }
	
        /// <summary>
        /// Sets/gets font family.
        /// </summary>
        public string FontFamily
        {
            get
            {
                return fontFamily;
            }
            set
            {
                fontFamily = value;
            }
        }

        /// <summary>
        /// Sets/gets size value of CYVETOFont.
        /// </summary>
        public double? Size
        {
            get;
            set;
        }

        /// <summary>
        /// Sets/gets color value of CYVETOFont. Note that CYVETOFont.Color wouldn't fit, because then CYVETOColor.ColorPallete would be inherited in client.
        /// </summary>
        public CYVETOColor.ColorPallete Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
    }
}
