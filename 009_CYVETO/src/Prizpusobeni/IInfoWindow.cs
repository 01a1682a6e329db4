namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IInfoWindow.
	/// </summary>
	public interface IInfoWindow
	{
		/// <summary>
		/// Short text for display, detail text for further information, tied to a session.
		/// </summary>
		void UserInfo(string shortInfoMessage, string detailInfoMessage, CYVETO.CYVETOFramework.DBGuid sessionId);
	}
}
