/*
 * Cost-centre lookup with all the base behaviour, switched to multi-select and set to use a
 * temporary table.
 */
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikStrediskoMulti.
	/// </summary>
	public class CiselnikStrediskoMulti : CiselnikStredisko
	{
		public CiselnikStrediskoMulti() : base()
		{
		}

		public override bool Multiselect
		{
			get
			{
				return true;
			}
		}
		public override bool UseTempTable
		{
			get
			{
				return true;
			}
		}
	}
}
