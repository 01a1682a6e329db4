using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Doklad, ke kterému lze vytvořit platbu.
	/// </summary>
	public interface IDokladProVytvoreniPlateb
	{
		/// <summary>
		/// Částka, na kterou se vytváří platba.
		/// </summary>
		DBDecimal CastkaPlatby { get; }
	}
}
