using System.ComponentModel;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole s tlačítkem "..." pro výběr souboru či adresáře.
	/// </summary>
	public class AvTextBox3Point : AvTextBoxButton
	{
		private string pokus;

		public AvTextBox3Point()
		{
			Name = "AvTextBox3Point";
		}

		[DefaultValue(null)]
		public string Pokus
		{
			get { return pokus; }
			set { pokus = value; }
		}
	}
}
