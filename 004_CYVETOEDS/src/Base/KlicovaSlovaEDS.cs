/*
 * Values come in explicit blocks, and each unassigned member is one more than the member before
 * it.
 */
using System.Xml.Serialization;

namespace CYVETO.EDS.Base
{
	public enum KlicovaSlovaEDS
	{
		
		DatumExportu = 0,
		Verze,
		DatumExpirace,
		Obsah,
		/// <summary>
		/// Projekt is 11 and ProjektExport is 12, so ProjektCerpani, at 15, follows the explicit
		/// 14.
		/// </summary>
		DotacniTitul = 10,
		Projekt,		
		ProjektExport,
		ProjektCerpaniExport = 14,
		ProjektCerpani,
		DefaultMena_ID = 20,
		DefaultStat_ID,
		
		minRok = 31,
		/// <summary>
		/// maxRok follows minRok, so it equals 32.
		/// </summary>
		maxRok  ,
		PovinnostBilance = 64,
		PovinnostHarmonogram = 65,
		PovinnostParametry = 66,
		PovinnostIndikatory = 67,
		projektEDS = 128
	}
}
