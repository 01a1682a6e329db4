namespace CYVETO.CYVETOFramework.CInterfaces
{
    /// <summary>
    /// Druh prvotního dokladu navázaného na účetní doklad.
    /// </summary>
    public enum VazebniSloupecPrvDokladuEnum
    {
        Zadny,
        cFaPrijatyDoklad,
        cFaVydanyDoklad
    }
}
