using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Popisuje parametry, 
	/// kterymi se inicializuje agenda (vzhledem k
	/// PraAgendu) v metodach CurAkce.CustomUClicked() a
	/// NavEngine.SpustAgendu()
	/// </summary>
	public class DefiniceParametruProAgendu
	{
		/// <summary>
		/// This constructor leaves Agenda null. Agenda has no setter, so only the other constructor
		/// can set it.
		/// </summary>
		public DefiniceParametruProAgendu()
		{
		}
		
		public DefiniceParametruProAgendu(PraAgenda _agenda)
		{
			agenda = _agenda;
		}

		public enum ZobrazitFilterEnum
		{
			/// <summary>
			/// Bez specificke definice - zalezi na predevsim
			/// 1)defaultnim nastaveni CurMasteru podle CendDliIdPos
			/// 2)nastaveni agenda.bIsVyber
			/// </summary>
			Default,
			NikdyNezobrazit,
			/// <summary>
			/// Zobrazit jen u agend, kde pocatecni id je 0 (novy nebo noremal)
			/// </summary>
			PouzePokudNeniVybranZaznamVCiselniku,
			/// <summary>
			/// Filtr se zobrazi vzdy (povinny filtr)
			/// </summary>
			povinne,
		}

		private PraAgenda agenda;

		private bool zavritOknoSAgendou;

		private string idZaznamuVCiselniku;

		/// <summary>
		/// This field starts as Default, the first member of ZobrazitFilterEnum.
		/// </summary>
		private ZobrazitFilterEnum zobrazitFilter;

		private bool nastavitPoOtevreniZaznamZCiselniku;

		/// <summary>
		/// This public field and the DialogResult property hold the same value; writing either
		/// changes both.
		/// </summary>
		public CYVETODialogResult dialogResult;


		public PraAgenda Agenda
		{
			get
			{
				return agenda;
			}
		}

		/// <summary>
		/// Urcuje, zda se ma uzavrit i to 'okno' (samotna agenda), 
		/// pokud je akce v okne spustena (= na desktopu je aktualni). 
		/// Pokud se okno ze spousteci akce nezavira, je nezbytne,
		/// aby CurMaster byl dopredu nastaven, jinak se zavolaji
		/// Refreshy v takovem poradi, ze bude zavolan Refresh
		/// napred v agende, a po vyplneni CendDLiID v navazujicim
		/// oknu (seznamu aktualni agendy) se vola RefreshPostId v
		/// predchozim okne. Toto opetovne nastaveni zpusobi, ze
		/// v navazujicim okne dojde ke zmene na Refresh z RefreshPostId.
		/// </summary>
		public bool ZavritOknoSAgendou
		{
			get
			{
				return zavritOknoSAgendou;
			}
			set
			{
				zavritOknoSAgendou = value;
			}
		}

		/// <summary>
		/// Pokud je pri svolavani agendy 'idZaznamuVCiselniku' not null,
		/// pak je 2. parametr CStackLocus.Init nastaven na
		/// (idZaznamuVCiselniku != null) ? DBGuid.Zero : DBGuid.Null; (pokud
		/// je pri agende 'ZobrazitFilter' poizvany stav daneho
		/// parametru).
		/// Pokud je po uzavreni aktualniho okna navigacni okno novy CurMaster, pak se idZaznamuVCiselniku
		/// projevi pri provadeni reakce 'ReactParentRefresh' 
		/// na prislusnem CurMastrovi (viz. toto CurMaster.ReactOnReturnFromChild).
		/// </summary>
		public string IdZaznamuVCiselniku
		{
			get
			{
				return idZaznamuVCiselniku;
			}
			set
			{
				idZaznamuVCiselniku = value;
			}
		}

		public	ZobrazitFilterEnum ZobrazitFilter
		{
			get
			{
				return zobrazitFilter;
			}
			set
			{
				zobrazitFilter = value;
			}
		}

		/// <summary>
		/// Pokud je true, pri textovem prohledavani je nastaven
		/// aktivitni pozadek na true pro zaznam, na ktery
		/// pri zavreni agendy ukazuje parent agenda, tj.
		/// odpovida 'idZaznamuVCiselniku'.
		/// </summary>
		public bool NastavitPoOtevreniZaznamZCiselniku
		{
			get
			{
				return nastavitPoOtevreniZaznamZCiselniku;
			}
			set
			{
				nastavitPoOtevreniZaznamZCiselniku = value;
			}
		}

		/// <summary>
		/// The attribute only informs designers and serializers. The field still starts at the
		/// enum's zero value, which need not be Cancel.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(CYVETODialogResult.Cancel)]
		public CYVETODialogResult DialogResult
		{
			get
			{
				return dialogResult;
			}
			set
			{
				dialogResult = value;
			}
		}
	}
}
