namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IMainAppForm.
	/// </summary>
	public interface IMainAppForm
	{
		/// <summary>
		/// The key names the status bar slot that the text replaces.
		/// </summary>
		void SetStatusBarText(string _key, string _text);
	}
}
