/*
 * Declares cSestavySeznam, which has no members beyond an empty public constructor.
 */
using System.Data.OleDb;
using System.Drawing.Imaging;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace CYVETO.LanbeVan.Framework
{
    public class cSestavySeznam
    {
        public cSestavySeznam()
        {
        }
    }
}
