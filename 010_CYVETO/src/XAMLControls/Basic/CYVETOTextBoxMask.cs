/*
 * Exposes a MaskType property that maps each preset of MaskParams.MaskTypeEnum to a fixed mask
 * string on the inherited Mask property. The chosen enum value is stored in its own field, so the
 * getter returns the preset and not the current Mask.
 */
using System;
using CYVETO.XAMLControls.Basic;
using DevExpress.XtraEditors;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.XAMLControls.Basic
{
    [MDAName("CYVETOBasic:CYVETOTextBoxMask")]
    public class CYVETOTextBoxMask : AvTextBoxMask
    {
        /// <summary>
        /// Defaults to Nothing, so a new control leaves Mask untouched until MaskType is set.
        /// </summary>
        private MaskParams.MaskTypeEnum maskType=  MaskParams.MaskTypeEnum.Nothing;
        public CYVETOTextBoxMask()
        {
        }

        public MaskParams.MaskTypeEnum MaskType
        {
            get
            {
                return maskType;
            }
            set
            {
                maskType = value;
                switch (value)
                {
                    // Nothing, like any unlisted value, keeps the Mask set before, so switching
                    // back from another preset does not clear it.
                    case MaskParams.MaskTypeEnum.Nothing:
                        break;
                    case MaskParams.MaskTypeEnum.Numeric:
                        Mask = @"%#";
                        break;
                    case MaskParams.MaskTypeEnum.DateOnly:
                        Mask = "XX.XX.XXXX";
                        break;
                    case MaskParams.MaskTypeEnum.Email:
                        Mask = @"@email";
                        break;
                    case MaskParams.MaskTypeEnum.Decimal:
                        Mask = "##,##";
                        break;
                    case MaskParams.MaskTypeEnum.TimeOnly:
                        Mask = "##:##";
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
