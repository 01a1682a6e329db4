/*
 * Sets the base control's key, display and detail fields, cache ID and eight popup columns, then
 * calls Init with a separate source name.
 */
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Systémový Číselník Faze kapitoly.
	/// </summary>
	public class CiselnikFSFazeKapitolaGen: CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		#region === Constructors ==========================================================

		/// <summary>
		/// Default constructor.
		/// </summary>
		public CiselnikFSFazeKapitolaGen() : base()
		{
			this.KeyField = "id";
			this.IDProCache = "cFSFazeKapitola";
			this.DisplayField = "kodCiselniku";
			// The display column kodCiselniku gets an empty header and width 120; the other
			// columns use widths of 80 or 120.
			this.AddPopupColumn("kodCiselniku", "", 120);
			this.DetailField = "verzeNazev";
			this.AddPopupColumn("verzeNazev", "Název verze", 120);
			this.AddPopupColumn("rok", "Rok", 80);
			this.AddPopupColumn("kapitolaKod", "Kapitola", 80);
			this.AddPopupColumn("kapitolaPopis", "Název kapitoly", 120);
			this.AddPopupColumn("verzeKod", "Kód verze", 80);
			this.AddPopupColumn("fazeKod", "Fáze", 80);
			this.AddPopupColumn("fazePopis", "popis fáze", 120);
			// Init is called last, once every field and column is set; its argument
			// cFSFazeKapitolaCiselnik differs from the IDProCache value cFSFazeKapitola.
			Init("cFSFazeKapitolaCiselnik");
		} //CiselnikFSFazeKapitolaGen

		#endregion === Constructors =======================================================

	} // class CiselnikFSFazeKapitolaGen
} // namespace
