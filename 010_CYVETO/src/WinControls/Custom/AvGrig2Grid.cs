namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Editovatelný grid formuláře, který si při zavření formuláře uloží rozložení sloupců pod IdForXML.
	/// </summary>
	public class AvGrig2Grid : AvRWGrid2
	{
		public AvGrig2Grid()
		{
		}

		/// <summary>
		/// Uloží rozložení sloupců pod IdForXML.
		/// </summary>
		public void SaveOptionToXML()
		{
			SaveOptionToXML(IdForXML);
		}
	}
}
