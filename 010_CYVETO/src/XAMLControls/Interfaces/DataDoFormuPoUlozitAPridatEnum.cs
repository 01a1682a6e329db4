namespace CYVETO.XAMLControls.Interfaces
{
	/// <summary>
	/// Jak se naplní formulář po "Uložit a přidat": nový prázdný záznam, nebo kopie právě uloženého.
	/// </summary>
	public enum DataDoFormuPoUlozitAPridatEnum
	{
		NovyPrazdny = 0,
		NovyKopie = 1
	}
}
