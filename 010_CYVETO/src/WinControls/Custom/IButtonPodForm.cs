using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko ve spodním panelu formuláře (AvPanelButtonPodForm), řazené zprava podle Poradi.
	/// </summary>
	public interface IButtonPodForm : IButtonControl
	{
		/// <summary>
		/// Pořadí tlačítka v panelu (zleva).
		/// </summary>
		byte Poradi {get;set;}

		/// <summary>
		/// Zda se tlačítko v panelu zobrazuje.
		/// </summary>
		bool JsemVidet {get;set;}
	}
}
