using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Předek formuláře pro řádek dokladu (frmDoklad2). Potomek v NactiRadek naplní prvky z řádku a
	/// v UlozRadek řádek uloží.
	/// </summary>
	public class usrDetailRadku2 : frmUlozAPridej
	{
		private frmDoklad2 dokladForm;

		public usrDetailRadku2()
			: this(null)
		{
		}

		public usrDetailRadku2(PraAgenda agenda)
			: base(agenda)
		{
		}

		/// <summary>
		/// Doklad, ke kterému řádek patří.
		/// </summary>
		public frmDoklad2 DokladForm
		{
			get { return dokladForm; }
			set { dokladForm = value; }
		}

		/// <summary>
		/// Načte řádek; UID null znamená nový řádek.
		/// </summary>
		public virtual void NactiRadek(string UID, DataRow dr)
		{
		}

		/// <summary>
		/// Uloží řádek; vrací false, když se uložit nepodařilo.
		/// </summary>
		public virtual bool UlozRadek()
		{
			return CheckControl();
		}
	}
}
