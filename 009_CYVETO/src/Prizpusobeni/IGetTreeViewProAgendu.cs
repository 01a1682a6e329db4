namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IGetTreeViewProAgendu.
	/// </summary>
	public interface IGetTreeViewProAgendu
	{
		/// <summary>
		/// Returns a tree view for the current agenda; takes no arguments.
		/// </summary>
		ITreeViewProAgendu GetTreeViewProAgendu();
	}
}
