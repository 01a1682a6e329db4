using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Předek hlavičky dokladu (frmDoklad2).
	/// </summary>
	public class usrHlavickaDokladu2 : frmUlozAPridej
	{
		private frmDoklad2 dokladForm;

		public usrHlavickaDokladu2()
			: this(null)
		{
		}

		public usrHlavickaDokladu2(PraAgenda agenda)
			: base(agenda)
		{
		}

		/// <summary>
		/// Doklad, jehož hlavičkou prvek je.
		/// </summary>
		public frmDoklad2 DokladForm
		{
			get { return dokladForm; }
			set { dokladForm = value; }
		}
	}
}
