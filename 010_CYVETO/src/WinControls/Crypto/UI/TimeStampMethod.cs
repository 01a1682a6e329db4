namespace CYVETO.WinControls.Crypto.UI
{
	/// <summary>
	/// Zpusob komunikace s casovou autoritou (RFC 3161).
	/// </summary>
	public enum TimeStampMethod
	{
		HTTP,
		HTTPS,
		TCP
	}
}
