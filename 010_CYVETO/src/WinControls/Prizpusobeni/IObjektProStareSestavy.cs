using CYVETO.Sestavy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Objekt, ktery ke stare (ne obecne) sestave vrati jeji formular s filtrem.
	/// </summary>
	public interface IObjektProStareSestavy
	{
		/// <summary>
		/// Vrati formular s filtrem (IfrmReportsSeVsemaVlastnostma) pro definici sestavy; definici smi zmenit.
		/// </summary>
		object ReturnFilter(ref DefiniceSestavy definiceSestavy);
	}
}
