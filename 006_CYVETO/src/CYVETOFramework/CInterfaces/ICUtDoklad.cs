namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Účetní doklad, jehož změna stavu se předává navázanému prvotnímu dokladu (faktuře).
    /// </summary>
    public interface ICUtDoklad
    {
        /// <summary>
        /// Id prvotního dokladu navázaného na účetní doklad; prázdné, když žádný není.
        /// </summary>
        string IdPrvDokladuVazanychNaUtDoklad { get; }

        /// <summary>
        /// Sloupec, kterým je prvotní doklad navázán (určuje druh faktury).
        /// </summary>
        VazebniSloupecPrvDokladuEnum VazebniSloupecPrvDokladu { get; }

        string PuvodniStav { get; }
        string NovyStav { get; }
    }
}
