using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Co leží pod bodem gridu AvROGrid.
	/// </summary>
	public class CYVETOGridHitInfo
	{
		private GridHitInfo gridHitInfo;

		public CYVETOGridHitInfo(GridHitInfo gridHitInfo)
		{
			this.gridHitInfo = gridHitInfo;
		}
	}
}
