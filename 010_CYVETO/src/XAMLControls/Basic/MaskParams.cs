using DevExpress.XtraEditors.Controls;
using System;

namespace CYVETO.XAMLControls.Basic
{
    /// <summary>
    /// Holds only the enum of preset masks used by CYVETOTextBoxMask.
    /// </summary>
    public class MaskParams
    {
        public enum MaskTypeEnum
        {DateOnly ,Numeric,Email,Nothing,TimeOnly ,Decimal }
        public MaskParams()
        {
        }
    }
}
