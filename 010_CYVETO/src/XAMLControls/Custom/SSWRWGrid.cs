/*
 * Derives a grid from AvRWGrid2 without adding members, using only its base constructor.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.XAMLControls.Custom
{
    public class SSWRWGrid: AvRWGrid2
    {
        /// <summary>
        /// konstruktor
        /// </summary>
        public SSWRWGrid() : base()
        {
        }
    }
}
