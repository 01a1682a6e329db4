namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek filtru, který si před použitím filtru sestaví úplnou podmínku.
	/// </summary>
	public interface IWhereAbleControlAdditional
	{
		void SestavKompletniFiltr();
	}
}
