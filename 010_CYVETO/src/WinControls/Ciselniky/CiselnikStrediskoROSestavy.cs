namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikStrediskoROSestavy.
	/// </summary>
	public class CiselnikStrediskoROSestavy : CiselnikStrediskoRO
	{
		/// <summary>
		/// Allows only "=" and "in" as filter operators for this list.
		/// </summary>
		public CiselnikStrediskoROSestavy() : base()
		{
			//specialni in operator
			//= rovnost aneb porovnavam jeden prvek (tzn. klasicke porovnavani)
			//in - porovnavani jednoho prvku vuci vyctu prvku (hodnota se bud nachazi v theto vycte nebo ne)
			this.povoleneOperatory= new string[]{"=", "in"};
		}
	}
}
