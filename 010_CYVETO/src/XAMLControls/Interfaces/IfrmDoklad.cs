using System.Data;

namespace CYVETO.XAMLControls.Interfaces
{
	/// <summary>
	/// Formulář dokladu (hlavička + řádky), který hostí formuláře hlavičky a řádku.
	/// </summary>
	public interface IfrmDoklad
	{
		/// <summary>
		/// Tabulka řádků dokladu.
		/// </summary>
		DataTable RadkyTable { get; set; }

		/// <summary>
		/// Vrací tabulku řádků pro detail záznamu uid.
		/// </summary>
		DataTable NactiRadkyProDetail(string uid, DataRow dr);
	}
}
