/*
 * Implements IInfoWindow by handing each user message to the framework's static InfoWindow.
 */
namespace CYVETO.WinControls.Prizpusobeni
{
	public class WinInfoWindow:CYVETO.Prizpusobeni.IInfoWindow
	{
		#region IInfoWindow Members

        /// <summary>
        /// Passes both messages and the session id on unchanged, with no checks of its own.
        /// </summary>
        public void UserInfo(string shortInfoMessage, string detailInfoMessage, CYVETO.CYVETOFramework.DBGuid sessionId)
		{
            CYVETO.CYVETOFramework.InfoWindow.UserInfo(shortInfoMessage, detailInfoMessage, sessionId);
		}

		#endregion
	}
}
