namespace CYVETO.LanbeVan.Framework
{
	/// <summary>
	/// Summary description for cSynchroDatLog.
	/// </summary>
	public class cSynchroDatLog
	{
		/// <summary>
		/// No state and no behaviour. The constructor does nothing.
		/// </summary>
		public cSynchroDatLog()
		{
		}
	}
}
