using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Czech texts for the DevExpress editors.
	/// </summary>
	public class EditCZLocalizer : Localizer
	{
		public override string Language { get { return "Czech"; } }
	}
}
