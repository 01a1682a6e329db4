using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Nastavení pro tento ovladač nejsou sdílena s ovladačem AvTextBoxDatumProSestavu !!! 
	/// Je to dané tím, že se vyplňuje v designeru při tvoření filtru pro sestavu. 
	/// </summary>
	public class AvTextBoxDatumProSestavuEM14 : AvTextBoxDatum
	{
		/// <summary>
		/// Passes all three arguments unchanged to AvTextBoxDatum, which holds the operator and
		/// prefill logic. Settings are kept apart from AvTextBoxDatumProSestavu.
		/// </summary>
		public AvTextBoxDatumProSestavuEM14(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
		}
	}
}
