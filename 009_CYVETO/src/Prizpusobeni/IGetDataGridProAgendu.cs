namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IGetDataGridProAgendu.
	/// </summary>
	public interface IGetDataGridProAgendu
	{
		/// <summary>
		/// The agenda is passed as object, so the implementation decides which types it accepts.
		/// </summary>
		IDataGridProAgendu GetDataGridProAgendu(object _praAgenda);
	}
}
