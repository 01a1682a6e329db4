namespace CYVETO.WinControls.Crypto.UI
{
	/// <summary>
	/// Vlozeni nebo vyjmuti karty ze ctecky.
	/// </summary>
	public delegate void CardEventHandler(object sender, CardEvents e);
}
