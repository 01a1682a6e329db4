using System.Data;

namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>Zdroj dat pro ovládací prvek filtru (číselník, výběr, datum).</summary>
	public interface ISourceProFiltry
	{
		/// <summary>Data číselníku.</summary>
		DataView DataProCiselnik { get; }
		bool Multiselect { get; }
		bool UseTempTable { get; }
		bool NewWindow { get; }
		string KeyField { get; }
		string DisplayField { get; }
		string DetailField { get; }
		string[] DataSetNames { get; }
		string[] PublicNames { get; }
		string GuidProXML { get; }

		/// <summary>Definice sestavy, pro kterou zdroj pracuje.</summary>
		CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy { get; set; }

		/// <summary>Hodnoty vyplněné v ostatních prvcích filtru.</summary>
		VyplneneHodnoty ObjektVyplneneHodnoty { get; set; }

		string[] PovoleneOperatory { get; }
		string PrednastavitOperator { get; }
		string HodnotaKPredvyplneni { get; }

		/// <summary>Reakce na změnu hodnot vyplněných ve filtru.</summary>
		void ZpracujZmenuPriZadani();
	}
}
