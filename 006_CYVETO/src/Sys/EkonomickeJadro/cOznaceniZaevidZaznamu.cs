namespace CYVETO.Sys.EkonomickeJadro
{
	/// <summary>
	/// Summary description for cOznaceniZaevidZaznamu.
	/// </summary>
	internal class cOznaceniZaevidZaznamu
	{
		/// <summary>
		/// The class has no members.
		/// </summary>
		public cOznaceniZaevidZaznamu()
		{
		}
	}
}
