using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Tlačítko s identifikátorem (UID) a identifikátorem nadřazeného prvku (ParentUID).
	/// </summary>
	public class AvButton : Button, IUID
	{
		private string uid;
		private string parentUID;

		public AvButton()
		{
		}

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		[DefaultValue(null)]
		public string ParentUID
		{
			get { return parentUID; }
			set { parentUID = value; }
		}
	}
}
