namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Pozadavek na otevreni seznamu agend (z tlacitka v seznamu spustenych agend).
	/// </summary>
	public delegate void OtevriSeznamAgendDelegate();
}
