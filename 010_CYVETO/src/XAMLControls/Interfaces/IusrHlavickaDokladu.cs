using CYVETO.CYVETOFramework;

namespace CYVETO.XAMLControls.Interfaces
{
	/// <summary>
	/// Formulář hlavičky dokladu; formulář dokladu přes tyto metody předává načítání a ukládání dat.
	/// </summary>
	public interface IusrHlavickaDokladu
	{
		/// <summary>
		/// Formulář dokladu, který hlavičku hostí.
		/// </summary>
		IfrmDoklad DokladForm { get; set; }

		void CreateNewBusObjectPublic();

		void DataDoFormuPublic();

		void AfterDataDoFormuPublic(DataDoFormuPoUlozitAPridatEnum jak);

		void DataZFormuPublic();

		void AfterDataZFormuPublic();

		/// <summary>
		/// Business objekt hlavičky.
		/// </summary>
		SmallBaseObject GetSmallBaseProtozeBug();
	}
}
